using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Steps through tutorial panels, picking the Indonesian or English list from
/// LanguageManager.isIndonesia. Awake shows the first panel, Start hides GameMaster's home object,
/// and each next() call hides the current panel and shows the following one. Once index reaches 2,
/// GameMaster.Resume re-enables the gameplay objects; after the last panel no panel is shown and
/// home stays visible.
/// </summary>
public class Explanation : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> Panel;

    [SerializeField]
    private List<GameObject> PanelEng;

    private int index;

    private GameObject selectedPanel;

    /// <summary>
    /// The chosen list must hold at least one panel; entry 0 is shown and remembered so next() can
    /// hide it.
    /// </summary>
    private void Awake()
    {
        index = 0;

        if (LanguageManager.isIndonesia)
        {
            Panel[index].SetActive(true);
            selectedPanel = Panel[index];
        }
        else
        {
            PanelEng[index].SetActive(true);
            selectedPanel = PanelEng[index];
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        GameMaster._gm.home.SetActive(false);
    }

    public void next()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        if (LanguageManager.isIndonesia)
        {
            selectedPanel.SetActive(false);
            GameMaster._gm.home.SetActive(true);
            index++;

            // Example: moving from panel 1 to panel 2 makes index 2, so rules() resumes the game
            // while the third panel is shown.
            rules();

            // Past the end of the list, selectedPanel keeps the last, already hidden panel, and
            // later calls only re-hide it and keep raising index.
            if (index < Panel.Count)
            {
                selectedPanel = Panel[index];
                selectedPanel.SetActive(true);
                GameMaster._gm.home.SetActive(false);
            }
        }

        else
        {
            selectedPanel.SetActive(false);
            GameMaster._gm.home.SetActive(true);
            index++;

            rules();

            if (index < PanelEng.Count)
            {
                selectedPanel = PanelEng[index];
                selectedPanel.SetActive(true);
                GameMaster._gm.home.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Resets the static player counters to a fresh game with shield 5, clears the stage unlocks
    /// and the background-audio flag, then reloads the Language scene.
    /// </summary>
    public void Restart()
    {
        Player.poin = 0;
        Player.shield = 5;
        Player.banana = 0;
        Player.mushroom = 0;
        Player.rock = 0;
        AudioManager.isBreakBackground = false;
        AudioManager.instance.PlaySound("ButtonCartoon");
        Player.poin = 0;
        StageSelection.level2 = false;
        StageSelection.level3 = false;
        SceneManager.LoadScene("Language");
    }

    void rules()
    {
        if (index == 2)
        {
            GameMaster.Resume();
        }
    }
}
