using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-wide controller reached through the static _gm, which is set in Awake, so its static
/// methods only work once this Awake has run. Each level starts paused by deactivating the objects
/// in whatToDisable, and Resume reactivates them. GameOver and missionComplete switch the music,
/// set AudioManager.isBreakBackground and show their result panels; OK, LoadStageSelection and
/// toEndScene are button handlers that clear that flag and load the next scene.
/// </summary>
public class GameMaster : MonoBehaviour
{
    public GameObject QuestionPlank;

    public static GameMaster _gm;

    [SerializeField]
    private GameObject GameOverHandling;

    [SerializeField]
    private GameObject missionCompleteHandling;

    [SerializeField]
    private List<GameObject> whatToDisable;

    public int stars;

    public GameObject[] _object;

    [SerializeField]
    private UnityEngine.UI.Text number;
    public GameObject home;

    private void Awake()
    {
        // _object holds only the Enemy-tagged objects present when this Awake runs.
        _object = GameObject.FindGameObjectsWithTag("Enemy");
        stars = 0;
        _gm = this.gameObject.GetComponent<GameMaster>();
    }

    private void Start()
    {
        AudioManager.instance.PlaySound("EvilLaugh");
        Pause();
    }

    public static void Pause()
    {
        // Null entries are skipped, so objects destroyed during play do not break the loop.
        for (int i = 0; i < _gm.whatToDisable.Count; i++)
        {
            if (_gm.whatToDisable[i] != null)
            {
                _gm.whatToDisable[i].SetActive(false);
            }
        }
    }

    public static void Resume()
    {
        for (int i = 0; i < _gm.whatToDisable.Count; i++)
        {
            if (_gm.whatToDisable[i] != null)
            {
                _gm.whatToDisable[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Unlike Explanation.Restart, shield is reset to 0 here, and the gameplay objects stay active
    /// because Pause is not called.
    /// </summary>
    public static void GameOver()
    {
        AudioManager.instance.PlaySound("GameOver");
        AudioManager.instance.StopSound("Level");
        AudioManager.isBreakBackground = true;
        _gm.GameOverHandling.SetActive(true);
        StageSelection.level2 = false;
        StageSelection.level3 = false;
        Player.poin = 0;
        Player.shield = 0;
        Player.banana = 0;
        Player.mushroom = 0;
        Player.rock = 0;
    }

    public void OK()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        AudioManager.isBreakBackground = false;
        SceneManager.LoadScene("Menu");
    }

    public void LoadStageSelection()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        AudioManager.isBreakBackground = false;
        SceneManager.LoadScene("StageSelection");
    }

    public static void missionComplete()
    {
        Pause();
        AudioManager.isBreakBackground = true;
        AudioManager.instance.StopSound("Level");
        AudioManager.instance.PlaySound("MissionCompleted");
        _gm.missionCompleteHandling.SetActive(true);
    }

    public void toEndScene()
    {
        AudioManager.isBreakBackground = false;
        AudioManager.instance.PlaySound("ButtonCartoon");
        SceneManager.LoadScene("End");
    }
    void Update()
    {
        // Refreshes the star counter text every frame, so stars 3 shows "3.".
        number.text = stars + ".";
    }

}
