/*
 * Main-menu button handlers. Panels are PanelManager entries paired with a name; ShowPanel
 * activates every entry whose name matches, using the Idn-suffixed name when
 * LanguageManager.isIndonesia is set, and Home hides them all. Mulai loads stage selection through
 * the Loading component, and Awake sets the krypton animator's Jump flag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector pairing of a panel object with the name ShowPanel looks it up by.
/// </summary>
[System.Serializable]
public class PanelManager
{
    public GameObject image;
    public string name;
}


public class MenuButtonManager : MonoBehaviour
{
    [SerializeField]
    private Animator krypton;

    [SerializeField]
    private PanelManager[] Panel;

    [SerializeField]
    private Loading instance;

    private void Awake()
    {
        krypton.SetBool("Jump", true);
    }

    public void Mulai()
    {
        AudioManager.instance.PlaySound("WoodButton");
        instance.loadSceneLoading("StageSelection");
    }

    public void Indicator()
    {
        if (LanguageManager.isIndonesia)
        {
            Debug.Log("Location (MenuButtonManager.cs) : Indicator Indonesia Button is pressed");
            ShowPanel("IndicatorIdn");
        }
            
        else
        {
            Debug.Log("Location (MenuButtonManager.cs) : Indicator Button is pressed");
            ShowPanel("Indicator");
        }
    }

    public void Instruction()
    {
        if (LanguageManager.isIndonesia)
            {
                Debug.Log("Location (MenuButtonManager.cs) : Instruction Indonesia Button is pressed");
                ShowPanel("InstructionIdn");
            }
        else
        {
            Debug.Log("Location (MenuButtonManager.cs) : Instruction Button is pressed");
            ShowPanel("Instruction");
        }
    }
    public void Rules()
    {
        if (LanguageManager.isIndonesia)
            {
                Debug.Log("Location (MenuButtonManager.cs) : Rules Indonesia Button is pressed");
                ShowPanel("RulesIdn");
            }
            else
            {
                Debug.Log("Location (MenuButtonManager.cs) : Rules Button is pressed");
                ShowPanel("Rules");
            }
    }
    public void Exit()
    {
        AudioManager.instance.PlaySound("WoodButton");
        Application.Quit();
    }

    public void Home()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        CloseAllPanel();
    }

    private void ShowPanel(string name)
    {
        // Matching is exact and other panels are not closed, so a panel opened earlier stays
        // active until Home.
        for(int i = 0; i < Panel.Length; i++)
        {
            if(Panel[i].name == name)
            {
                Panel[i].image.SetActive(true);
            }
        }
        // The WoodButton sound plays even when no name matches.
        AudioManager.instance.PlaySound("WoodButton");
    }

    private void CloseAllPanel()
    {
        for(int i = 0; i < Panel.Length; i++)
        {
            // Every entry needs its image assigned, since SetActive is called on each without a
            // null check.
            Panel[i].image.SetActive(false);
        }
    }
}
