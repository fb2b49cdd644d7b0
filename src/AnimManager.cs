/*
 * Serializable step data for StoryManager: an animator, a bool parameter that RunAnim sets true, a
 * countdown and a name.
 */
using UnityEngine; 
using UnityEngine.UI;

[System.Serializable]
public class AnimManager {
	[SerializeField] private Animator animator;
	public float delayTime;
	public string parameter;
	public string name;

	public void RunAnim() {
		animator.SetBool(parameter, true);
	}
}
