/*
 * Projectile that moves along its local right axis at Speed units per second and is destroyed
 * after duration seconds; touching a collider tagged Tantan plays the Mud sound and destroys both
 * objects.
 */
using UnityEngine;

public class Banana : MonoBehaviour
{
    private Vector2 direction;

    [SerializeField]
    private float Speed = 10f;

    [SerializeField]
    private float duration = 5f;

    void Start()
    {
        direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.right * Speed * Time.deltaTime);
        Destroy(this.gameObject, duration);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the Tantan tag counts; any other collider is passed through.
        if (collision.tag == "Tantan")
        {
            AudioManager.instance.PlaySound("Mud");
            Debug.Log("Location (Banana.cs) : Banana Hit tantan!!");
            Destroy(collision.gameObject);
            Destroy(this.gameObject);
        }
    }
}
