using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene transition with a fade: startFade stores the target scene on the static levelChanger and
/// fires the fade trigger, and onFadeOutComplete then loads that scene.
/// </summary>
public class LevelChanger : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    public static LevelChanger levelChanger;

    private string _nameScene;

    private void Awake()
    {
        levelChanger = this;
    }

    public static void startFade(string nameScene)
    {
        levelChanger.animator.SetTrigger("FadeTrigger");
        levelChanger._nameScene = nameScene;
    }

    /// <summary>
    /// With no stored name this only logs and stays in the current scene.
    /// </summary>
    public void onFadeOutComplete()
    {
        if (_nameScene != null)
        {
            SceneManager.LoadScene(_nameScene);
        }
        else
        {
            Debug.Log("Location( LevelChanger.cs ) : No Name Scene");
        }
    }
}
