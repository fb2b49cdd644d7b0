/*
 * Opening-screen tap handler that plays the button sound and fades into the Language scene through
 * LevelChanger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    public void OpeningTap()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        LevelChanger.startFade("Language");
        
    }
}
