/*
 * A collectible star: when an object tagged Player touches it, it adds to the star count, stops
 * the player, shows the question board, pauses the game, starts the quiz countdown and then
 * removes itself.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D collision) {
		if(collision.tag == "Player") {
			GameMaster._gm.stars += 1;
			AudioManager.instance.PlaySound("GetStar");
			Rigidbody2D rb = collision.GetComponent<Rigidbody2D>();
			rb.velocity = Vector3.zero;
			GameMaster._gm.QuestionPlank.SetActive(true);
			GameMaster.Pause();
			if(LanguageManager.isIndonesia) {
				QuestionController.answerSession();
			}else {
				QuestionController.answerSession();
			}
			Destroy(gameObject);
		}
		 
	 
	}
}
