/*
 * Moves its object along its local right axis at speed units per second each frame.
 */
using UnityEngine;

public class BananaTantan : MonoBehaviour
{
    [SerializeField]
    private float speed = 5f;

    void Update()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }
}
