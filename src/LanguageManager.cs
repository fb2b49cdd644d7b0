using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the language-selection screen through a fixed list of panels: panel 0 shows first,
/// ToLanguage switches to panel 1, and toSelena moves to panel 2 for Indonesian or panel 3 for
/// English. indonesiaLang and englishLang only record the choice in the static isIndonesia, which
/// other scenes read to pick their localized content.
/// </summary>
public class LanguageManager : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> panel;
    private GameObject selectedPanel;

    /// <summary>
    /// Static, so the choice survives scene loads; it stays false, meaning English, until a
    /// language button is pressed.
    /// </summary>
    public static bool isIndonesia = false;
    bool hasBeenSelect;

    private void Awake()
    {
        // panel needs at least four entries, since indices 0 to 3 are used.
        selectedPanel = panel[0];
        if(selectedPanel != null)
        {
            selectedPanel.SetActive(true);
        }
    }

    public void ToLanguage()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");

        if (selectedPanel != null)
        {
            selectedPanel.SetActive(false);
            selectedPanel = panel[1];
            selectedPanel.SetActive(true);
        }
        else
        {
            Debug.Log("ERROR (location:LanguageManager) : no selectedPanel");
        }

    }

    public void indonesiaLang()
    {
        AudioManager.instance.PlaySound("WoodButton");

        Debug.Log("Location (LanguageManager): Indonesia Language is Selected");
        isIndonesia = true;
        hasBeenSelect = true;
    }

    public void englishLang()
    {
        AudioManager.instance.PlaySound("WoodButton");

        Debug.Log("Location (LanguageManager): English Language is Selected");
        isIndonesia = false;
        hasBeenSelect = true;
    }

    public void toSelena()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");

        // Until a language button has been pressed on this instance, toSelena only plays the
        // sound.
        if (hasBeenSelect)
        {
            if (selectedPanel != null)
            {
                if (isIndonesia)
                {
                    selectedPanel.SetActive(false);
                    selectedPanel = panel[2];
                    selectedPanel.SetActive(true);
                }

                else
                {
                    selectedPanel.SetActive(false);
                    selectedPanel = panel[3];
                    selectedPanel.SetActive(true);
                }
            }
            else
            {
                Debug.Log("ERROR (location:LanguageManager) : no selectedPanel");
            }
        }


    }

    public void toSceneStory()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");

        LevelChanger.startFade("Story");
    }

}
