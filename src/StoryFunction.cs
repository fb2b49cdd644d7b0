/*
 * Provides small story-scene actions: setting Jump and Speed on an optional animator, playing a
 * laugh, and starting a fade to the menu. Each animator call is skipped when no animator is
 * assigned.
 */
using UnityEngine;

public class StoryFunction : MonoBehaviour {

	[SerializeField] private Animator krypAnim;

	void Awake() {
		if(krypAnim != null) {
			krypAnim.SetBool("Jump", true);
		}
	}

	public void kryptonRun() {
		if(krypAnim != null) {
			krypAnim.SetBool("Jump", true);
			krypAnim.SetFloat("Speed", 1);
		}
	}

	public void laughSound() {
		AudioManager.instance.PlaySound("EvilLaugh");
	}

	public void idleAndLaugh() {
		laughSound();
		idle();
	}

	public void idle() {
		if(krypAnim != null) {
			krypAnim.SetFloat("Speed", 0);
		}
	}

	public void changeScene() {
		LevelChanger.startFade("Menu"); 
	}

}
