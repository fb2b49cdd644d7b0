/*
 * Handles the player's shield, item stock, throws and level-exit triggers, keeping the counts in
 * static fields that other scripts read. Enemy collisions and item triggers change those counts
 * through one shared static counter, so an effect lands only on every second handled event. Update
 * ends the game once the shield drops below zero, spawns a projectile on key press while stock
 * remains, and clears the controller's damage flag once its cooldown has run out. Knockback goes
 * through the Rigidbody2D and pushes the player away from the enemy's side.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	/// <summary>
	/// Shield starts at 0 and Update ends the game once it falls below 0, so the first hit that is
	/// applied at 0 is fatal.
	/// </summary>
	public static int shield = 0;
	public static int mushroom;
	public static int banana;
	public static int rock;
	public static int poin;
	[SerializeField] private GameObject mushroomPrefabs;
	[SerializeField] private Transform firePoint;
	[SerializeField] private GameObject bananaPrefabs;
	[SerializeField] private Transform bananaFirePoint;
	[SerializeField] private GameObject rockPrefabs;
	[SerializeField] private Transform rockPoint;

	[SerializeField] private PlayerController pc;
	[SerializeField] private Rigidbody2D rb;

	public Animator anim;

	public float beingDamageCD;
	public bool beingDamage;

	/// <summary>
	/// The counter is static and is shared by every Player and PlayerController instance and by
	/// every pickup kind. For example, from 0 a mushroom raises it to 1 and nothing is counted,
	/// then a banana raises it to 2, so the banana is counted and the counter resets.
	/// </summary>
	public static int counter;


	private void Awake() {
		// Copies the configured cooldown into the controller so both start from the same value; pc
		// must be assigned in the inspector.
		pc.beingDamageCD = beingDamageCD;
		rb = GetComponent<Rigidbody2D>();
	}

	private void Start() {

	}

	public void damagePlayer() {
		Debug.Log("Location (Player.cs) : Player Take Damage Damage!!");
		shield = shield - 1;
	}

	private void OnCollisionEnter2D(Collision2D collision) {
		if(collision.collider.tag == "Enemy") {
			beingDamage = true;
			AudioManager.instance.PlaySound("GetHit");
			Debug.Log("Location (Player.cs) : Player Take Damage Damage!!");
			counter++;
			if(counter == 2) {
				shield = shield - 1;
				counter = 0;
			}
			// If the player is to the right of the enemy (player x 5, enemy x 2), the left effect
			// pushes toward +x, away from the enemy.
			if(transform.position.x > collision.transform.position.x) {
				getDamageEffectLeft();
			}else {
				getDamageEffectRight();
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D collision) {
		Collider2D item = collision.GetComponent<Collider2D>();
		if(item.tag == "Mushroom") {
			AudioManager.instance.PlaySound("GetItem");
			// Unity defers Destroy to the end of the frame, so item is still non-null in the check
			// below and the count still runs.
			Destroy(item.gameObject);
			if(item != null) {
				Debug.Log("Location (Player.cs) : Get Mushroom!!");
				counter++;
				if(counter == 2) {
					mushroom++;
					counter = 0;
				}
			}
		}else if(item.tag == "Banana") {
			AudioManager.instance.PlaySound("GetItem");
			Destroy(item.gameObject);
			if(item != null) {
				Debug.Log("Location (Player.cs) : Get Banana!!");
				counter++;
				if(counter == 2) {
					banana++;
					counter = 0;
				}
			}
		}else if(item.tag == "BananaTantan") {
			AudioManager.instance.PlaySound("GetHit");
			beingDamage = true;
			Destroy(item.gameObject);
			if(item != null) {
				Debug.Log("Location (Player.cs) : Player Take Damage By Banana!!");
				counter++;
				if(counter == 2) {
					shield = shield - 1;
					counter = 0;
				}
			}
		}else if(item.tag == "Rock") {
			AudioManager.instance.PlaySound("GetItem");
			Destroy(item.gameObject);
			if(item != null) {
				Debug.Log("Location (Player.cs) : Get Rock!!");
				counter++;
				if(counter == 2) {
					rock++;
					counter = 0;
				}
			}
		}else if (item.tag == "Elixir") {
			AudioManager.instance.PlaySound("GetItem");
			Destroy(item.gameObject);
			if(item != null) {
				Debug.Log("Location (Player.cs) : Get Elixir!!");
				counter++;
				if(counter == 2) {
					shield++;
					counter = 0;
				}
			}
		}else if (item.tag == "Win1") {
			// A level exit completes only with at least 8 stars collected; Win1 and Win2 also
			// unlock the next stage in StageSelection.
			if(GameMaster._gm.stars >= 8) {
				StageSelection.level2 = true;
				GameMaster.missionComplete();
			}
		}else if (item.tag == "Win2") {
			if(GameMaster._gm.stars >= 8) {
				StageSelection.level3 = true;
				GameMaster.missionComplete();
			}
		}else if (item.tag == "Win3") {
			if(GameMaster._gm.stars >= 8) {
				GameMaster.missionComplete();
			}
			
		}

	}

	/// <summary>
	/// Each throw spawns the prefab at its fire point's position and rotation and spends one unit;
	/// Update calls these only while the count is above 0.
	/// </summary>
	void MushroomShoot() {
		AudioManager.instance.PlaySound("Throw");
		Instantiate(mushroomPrefabs, firePoint.position, firePoint.rotation);
		mushroom--;
	}

	void BananaShoot() {
		AudioManager.instance.PlaySound("Throw");
		Instantiate(bananaPrefabs, bananaFirePoint.position, bananaFirePoint.rotation);
		banana--;
	}

	void RockShoot() {
		AudioManager.instance.PlaySound("Throw");
		Instantiate(rockPrefabs, rockPoint.position, rockPoint.rotation);
		rock--;
	}

	// Update is called once per frame
	void Update() {
		

		// Destroy is deferred to the end of the frame, so GameOver below still runs in this call.
		if(shield < 0) {
			Destroy(gameObject);
			GameMaster.GameOver();
		}

		if(Input.GetKeyDown(KeyCode.Z) && mushroom > 0) {
			MushroomShoot();
		}

		if(Input.GetButtonDown("Fire1") && banana > 0) {
			BananaShoot();
		}

		if(Input.GetKeyDown(KeyCode.C) && rock > 0) {
			RockShoot();
		}

		// Once the controller's cooldown has counted down to zero, the damage state is cleared and
		// the cooldown is refilled for the next hit.
		if(pc.beingDamage == true && pc.beingDamageCD <= 0) {
			pc.beingDamageCD = beingDamageCD;
			pc.beingDamage = false;
		}


    }

	/// <summary>
	/// Used when the enemy is on the right: the force points left and up.
	/// </summary>
	public void getDamageEffectRight() {
		rb.AddForce(new Vector2(-1000f, 500f));
	}

	public void getDamageEffectLeft() {
		rb.AddForce(new Vector2(1000f, 500f));
	}
}
