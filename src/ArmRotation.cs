using UnityEngine;

public class ArmRotation : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Selalu mengarah kepada mouse
        Vector2 lookDir = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // Atan2 gives the angle from the +x axis, so the arm's local right side points at the
        // cursor.
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }
}
