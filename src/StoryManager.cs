/*
 * Plays story animations in the order given by queue, an array of indices into anim. Each frame
 * only the entry at queue[index] runs and counts down its delayTime; when it reaches zero the
 * queue moves on, stopping at its last entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryManager : MonoBehaviour {

	[SerializeField] private List<Behaviour> whatToDisable;
	[SerializeField] private AnimManager[] anim;
	[SerializeField] private int[] queue;
	private int index;

	void Update() {
		for(int i = 0; i < anim.Length; i++) {
			// With queue {2, 0}, anim 2 runs until its delay ends, and then anim 0 stays active
			// from that point on.
			if(queue[index] == i) {
				Debug.Log("Location (StoryManager.cs) : " +anim[i].name+ "Was Running");
				anim[i].RunAnim();
				anim[i].delayTime -= Time.deltaTime;
				if(anim[i].delayTime <= 0 && index < queue.Length-1) {
					index++;
				}

				// The step named ChallangeMorroc disables the first listed behaviour and loads the
				// menu once its delay runs out.
				if(anim[i].name == "ChallangeMorroc") {
					whatToDisable[0].enabled = false;
				}

				if(anim[i].delayTime <= 0 && anim[i].name == "ChallangeMorroc") {
					SceneManager.LoadScene("Menu");
				}

			}
		}
	}
}
