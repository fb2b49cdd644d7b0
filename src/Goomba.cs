using UnityEngine;

/// <summary>
/// Walker enemy that sets a constant horizontal velocity each physics step, leftward unless isRight
/// is set. A trigger tagged turnFlag reverses its direction and mirrors it; touching a Mushroom
/// destroys both objects.
/// </summary>
public class Goomba : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rb;

    [SerializeField]
    private bool isRight;

    [SerializeField]
    private float speed = 0.5f;

    void Start()
    {
        // Replaces any rigidbody assigned in the Inspector with the one on this object.
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if(!isRight)
        {
            rb.velocity = new Vector2(-speed, 0);
        }
        else
        {
            rb.velocity = new Vector2(speed, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "turnFlag")
        {
            isRight = !isRight;
            flip();
        }

        Mushroom mushroom = collision.GetComponent<Mushroom>();
        if (mushroom != null)
        {
            Debug.Log("Location (Goomba.cs) : Goomba Take Damage");
            AudioManager.instance.PlaySound("Mud");
            Destroy(this.gameObject);
            Destroy(mushroom.gameObject);
        }
    }


    private void flip()
    {
        Vector3 currentScale = gameObject.transform.localScale;
        // Negating the x scale mirrors the object, e.g. 1 becomes -1, so its facing follows the
        // new direction.
        currentScale.x *= -1;
        gameObject.transform.localScale = currentScale;
    }

}
