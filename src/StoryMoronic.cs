/*
 * Picks the story sprite by language: the first entry for Indonesian and the second otherwise.
 */
using UnityEngine;

public class StoryMoronic : MonoBehaviour {

	[SerializeField] SpriteRenderer sprites;
	[SerializeField] private Sprite[] morroc;

	void Awake() {
		if(LanguageManager.isIndonesia) {
			sprites.sprite = morroc[0];
		}else {
			sprites.sprite = morroc[1];
		}
	}
}
