/*
 * An enemy that tracks the player and throws banana prefabs at it. Each frame it measures the
 * distance to the player; within FireRange it aims the fire point at the player and counts its
 * cooldown down, firing and resetting the cooldown when it reaches zero. Each spawned banana is
 * destroyed after ShootDelay seconds.
 */
using UnityEngine;

public class Tantan : MonoBehaviour {
	[SerializeField] private GameObject bananaPrefabs;
	[SerializeField] private float FireRange = 7f;
	[SerializeField] private float ShootDelay = 5f;
	[SerializeField] private float Cooldown = 3f;
	private float distance;

	private Transform player;
	[SerializeField] private Transform firepoint;
	private float CD;
	
	// Start is called before the first frame update
	void Start() {
		findPlayer();
		CD = Cooldown;
	}

	private void findPlayer() {
		GameObject go = GameObject.FindGameObjectWithTag("Player");
		if(go != null) {
			player = go.transform;
		}
	}

	// Update is called once per frame
	void Update() {
		if(player == null) {
			findPlayer();
		}

		if(player != null) {
			distance = Vector2.Distance(transform.position, player.position);
		}
		if(distance <= FireRange) {
			Debug.Log("Location (Tantan.cs) : in Range to Fire");
			fireRotate();
			// The cooldown only runs while the player is in range, so leaving range pauses it.
			if(CD <= 0) {
				Shoot();
				CD = Cooldown;
			}else {
				CD -= Time.deltaTime;
			}
		}
	}

	private void Shoot() {
		AudioManager.instance.PlaySound("TantanThrow");
		var bullet = Instantiate(bananaPrefabs, firepoint.position, firepoint.rotation);
		Destroy(bullet, ShootDelay);
	}

	private void fireRotate() {
		if(player != null) {
			Vector2 direction = player.position - transform.position;
			// Atan2 gives the aim angle; a player offset by (3, 3) gives 45 degrees.
			float angle = Mathf.Atan2(direction.y, direction.x)*Mathf.Rad2Deg;
			firepoint.rotation = Quaternion.Euler(0, 0, angle);
		}
	}


}
