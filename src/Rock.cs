/*
 * Launches a thrown rock horizontally in the direction the player faces, with a single force
 * applied when it starts. Titan detects its hits by looking for this component.
 */
using UnityEngine;

public class Rock : MonoBehaviour {
	[SerializeField] private float speed;
	private Rigidbody2D rb;

	[SerializeField] private PlayerController player;

	void Start() {
		rb = GetComponent<Rigidbody2D>();
		findPlayer();
		if(player.facingRight) {
			rb.AddForce(Vector2.right * speed);
		}else {
			rb.AddForce(Vector2.left * speed);
		}
	}

	private void findPlayer() {
		GameObject go = GameObject.FindGameObjectWithTag("Player");
		if(go != null) {
			player = go.GetComponent<PlayerController>();
		}
	}
}
