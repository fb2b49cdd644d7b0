using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Confirmation flow for leaving to the menu: openAreYouSure shows the areYouSure dialog, yes loads
/// the Menu scene and no hides the dialog again, each playing the button sound.
/// </summary>
public class GoBack : MonoBehaviour
{
    [SerializeField]
    private GameObject areYouSure;
    public void openAreYouSure()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        areYouSure.SetActive(true);
    }


    public void yes()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        SceneManager.LoadScene("Menu");
    }

    public void no()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        areYouSure.SetActive(false);
    }
}
