/*
 * Drives the stage-select screen. The level buttons check StageSelection's static unlock flags,
 * remember the choice and open the play-and-learn panel for the current language; Main then loads
 * the chosen level through the Loading component. Update hides the lock overlays once a level is
 * unlocked, which Player does when a stage exit is reached with enough stars.
 */
using UnityEngine; 
using UnityEngine.SceneManagement;

public class StageButtonManager : MonoBehaviour {
	[SerializeField] private GameObject playAndLearnIdn;
	[SerializeField] private GameObject playAndLearnEng;
	[SerializeField] private GameObject Materi;
	[SerializeField] private GameObject LockedLv2;
	[SerializeField] private GameObject LockedLv3;
	private bool chooseLv1;
	private bool chooseLv2;
	private bool chooseLv3;

	[SerializeField] private Loading instance;

	/// <summary>
	/// Checked every frame, so a flag change shows up without reloading the scene.
	/// </summary>
	void Update() {
		if(StageSelection.level2) {
			LockedLv2.SetActive(false);
		}
		if(StageSelection.level3) {
			LockedLv3.SetActive(false);
		}

	}

	public void LevelOne() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		if(StageSelection.level1) {
			Debug.Log("Location (StageButtonManager.cs) : Level 1 Selected");
			// Each button sets exactly one choice flag, so Main loads the last unlocked level
			// picked. Before any pick, Main does nothing.
			chooseLv1 = true;
			chooseLv2 = false;
			chooseLv3 = false;
			choose();
		}
	}

	public void LevelTwo() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		if(StageSelection.level2) {
			Debug.Log("Location (StageButtonManager.cs) : Level 2 Selected");
			chooseLv1 = false;
			chooseLv2 = true;
			chooseLv3 = false;
			choose();
		}else {
			Debug.Log("Location (StageButtonManager.cs) : Level 2 is Locked");
		}
	}

	public void LevelThree() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		if(StageSelection.level3) {
			Debug.Log("Location (StageButtonManager.cs) : Level 3 Selected");
			chooseLv1 = false;
			chooseLv2 = false;
			chooseLv3 = true;
			choose();
		}else {
			Debug.Log("Location (StageButtonManager.cs) : Level 3 is Locked");
		}
	}

	public void Home() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		SceneManager.LoadScene("Menu");
	}

	private void choose() {
		if(LanguageManager.isIndonesia) {
			playAndLearnIdn.SetActive(true);
		}else {
			playAndLearnEng.SetActive(true);
		}
	}

	public void Main() {
		if(chooseLv1) {
			AudioManager.instance.PlaySound("ButtonCartoon");
			instance.loadSceneLoading("Level1");
		} else if(chooseLv2) {
			AudioManager.instance.PlaySound("ButtonCartoon");
			instance.loadSceneLoading("Level2");
		} else if(chooseLv3) {
			AudioManager.instance.PlaySound("ButtonCartoon");
			instance.loadSceneLoading("Level3");
		}
	}

	public void materi() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		Debug.Log("Loaction (StageButtonManager.cs) : Open Materi!!");
		Materi.SetActive(true);
	}

	/// <summary>
	/// Closes the panel that choose opened, using the same language flag.
	/// </summary>
	public void HomeMM() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		if(LanguageManager.isIndonesia) {
			playAndLearnIdn.SetActive(false);
		}else {
			playAndLearnEng.SetActive(false);
		}
	}
}

public class StageSelection : MonoBehaviour {

	/// <summary>
	/// These static flags hold unlocks across scene loads; only level 1 starts unlocked.
	/// </summary>
	public static bool level1 = true;
	public static bool level2 = false;
	public static bool level3 = false;

}
