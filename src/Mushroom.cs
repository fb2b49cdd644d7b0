using UnityEngine;

/// <summary>
/// Projectile that, on spawn, finds the Player-tagged object and gives its own rigidbody one push
/// of speed to the right or left, following PlayerController.facingRight; Goomba destroys it on
/// contact.
/// </summary>
public class Mushroom : MonoBehaviour
{
    [SerializeField]
    private float speed;

    private Vector2 direction;
    Rigidbody2D rb;

    [SerializeField]
    private PlayerController player;

    // Start is called before the first frame update
    void Start()
    {
        direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;

        rb = GetComponent<Rigidbody2D>();

        // A Player-tagged object found here replaces any player set in the Inspector.
        findPlayer();

        if(player.facingRight)
        {
            rb.AddForce(Vector2.right * speed);
        }
        else
        {
            rb.AddForce(Vector2.left * speed);
        }

    }

    void findPlayer()
    {
        GameObject gOPlayer = GameObject.FindGameObjectWithTag("Player");
        if(gOPlayer != null)
        {
            player = gOPlayer.GetComponent<PlayerController>();
        }
    }
}
