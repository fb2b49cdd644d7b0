/*
 * Keeps the camera at the player's position plus a fixed offset every frame, with x held between
 * xRestriction and maxXRestriction. The player Transform is looked up by the Player tag whenever
 * it is missing, so a player that appears later is picked up.
 */
using UnityEngine;

public class CameraFollower : MonoBehaviour
{
    [SerializeField]
    private Transform player;

    [SerializeField]
    private Vector3 offset;

    [SerializeField]
    private float xRestriction;

    [SerializeField]
    private float maxXRestriction = 134.8425f;

    // Update is called once per frame
    void Update()
    {
        if (player == null)
        {
            findPlayer();
        }
        if (player != null)
        {   
            transform.position = player.position + offset;

            // Example: with limits 0 and 134.8425, a target x of 140 is pulled back to 134.8425,
            // while y and z from the offset are kept.
            if(transform.position.x <= xRestriction || transform.position.x >= maxXRestriction)
            {
                Vector3 pos = new Vector3(Mathf.Clamp(transform.position.x, xRestriction, maxXRestriction), transform.position.y, transform.position.z);
                transform.position = pos;
            }
        }
    }

    private void findPlayer()
    {
        GameObject gOPlayer = GameObject.FindGameObjectWithTag("Player");

        if(gOPlayer != null)
        {
            player = gOPlayer.transform;
        }
    }
}
