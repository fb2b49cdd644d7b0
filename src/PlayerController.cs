/*
 * Reads horizontal input each frame to set the inherited animator's speed, move the body, turn it
 * toward its motion, and jump when the foot circle overlaps the ground mask. Movement is blocked
 * while the inherited damage flag is set or the cooldown is above zero, and the cooldown counts
 * down meanwhile.
 */
using UnityEngine;

public class PlayerController : Player {

	[SerializeField] private Rigidbody2D rigidbody;
	//player Jump
	[SerializeField] private bool grounded;
	[SerializeField] private Transform foot;
	[SerializeField] private float radius = 1f;
	[SerializeField] private LayerMask mask;
	public bool facingRight = true;
	[SerializeField] private Transform arm;

	[SerializeField] private float speed = 3f;
	[SerializeField] private float JumpForce = 10f;

	void Awake() {
		rigidbody = GetComponent<Rigidbody2D>();
	}

	// Update is called once per frame
	void Update() {
		
		float moveDirection = Input.GetAxis("Horizontal");
		anim.SetFloat("Speed", moveDirection);
		
		if(!beingDamage && beingDamageCD <= 0) {
			// While movement is blocked, velocity is not written here, so the knockback force is
			// not overwritten.
			rigidbody.velocity = new Vector2(moveDirection * speed, rigidbody.velocity.y);
		}else {
			beingDamageCD -= Time.deltaTime;
		}

		grounded = Physics2D.OverlapCircle(foot.position, radius, mask);
		if(moveDirection > 0) {
			if(!facingRight) {
				flip();
			}
		}else if(moveDirection < 0) {
			if(facingRight) {
				flip();
			}
		}

		if(Input.GetKey(KeyCode.Space) && grounded) {
			AudioManager.instance.PlaySound("Jump");
			// Assigning the whole velocity zeroes horizontal speed until the next movement frame.
			rigidbody.velocity = Vector2.up * JumpForce;
			grounded = !grounded;
		}
		// The Jump parameter is true while grounded and false in the air.
		anim.SetBool("Jump", grounded);
	}

	/// <summary>
	/// Mirrors the body and the arm by negating their x scales, and keeps facingRight in step,
	/// which Rock reads for its throw direction.
	/// </summary>
	void flip() {
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
		 
		//arm flip
		theScale = arm.localScale;
		theScale.x *= -1;
		arm.localScale = theScale;
		facingRight = !facingRight;
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(foot.position, radius);
	}

}
