/*
 * An enemy that walks horizontally at a fixed speed, turns around at triggers tagged turnFlag and
 * flips its sprite to match. A collider carrying a Rock destroys both the Titan and the rock.
 */
using UnityEngine;

public class Titan : MonoBehaviour {

	[SerializeField] private Rigidbody2D rb;
	[SerializeField] private float speed = 0.5f;
	[SerializeField] private bool isRight;
    
	// Start is called before the first frame update
	void Start() {
		rb = GetComponent<Rigidbody2D>();
	}

	void FixedUpdate() {
		if(!isRight) {
			// Velocity is set on every physics step, so vertical speed stays at zero.
			rb.velocity = new Vector2(-speed, 0);
		}else {
			rb.velocity = new Vector2(speed, 0);
		}
		
	}

	private void OnTriggerEnter2D(Collider2D collision) {
		if(collision.tag == "turnFlag") {
			isRight = !isRight;
			flip();
		}

		Rock rock = collision.GetComponent<Rock>();
		if(rock != null) {
			AudioManager.instance.PlaySound("Rock");
			Debug.Log("Location (Titan.cs) : Titan Take Damage");
			Destroy(gameObject);
			Destroy(rock.gameObject);
		}
	}

	void flip() {
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
