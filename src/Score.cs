/*
 * Shows the global score with a rating: 71–130 GOOD, 131–190 GREAT, 191–240 EXCELLENT, and any
 * other value, such as 50 or 250, VERY BAD.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	[SerializeField] private Text scoreText;
	[SerializeField] private Text predicate;
	void Awake() {
		scoreText.text = "Your Score is \n" + Player.poin;
		if(Player.poin >= 71 && Player.poin <= 130) {
			predicate.text = "GOOD";
		}else if(Player.poin >= 131 && Player.poin <= 190) {
			predicate.text = "GREAT";
		}else if(Player.poin >= 191 && Player.poin <= 240) {
			predicate.text = "EXCELLENT";
		}else {
			predicate.text = "VERY BAD";
		}
	}
}
