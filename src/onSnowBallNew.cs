/*
 * Gives a spawned projectile a start velocity of (-10, 0, 30). It destroys the projectile once
 * more than one second of frames with vertical speed above -0.1 has built up.
 */
using UnityEngine;

public class onSnowBallNew : MonoBehaviour
{
    private float myDestroyTimer;

    void Start()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(-10, 0, 30);
    }

    void Update()
    {
        if (GetComponent<Rigidbody>().velocity.y > -0.1)
        {
            myDestroyTimer = myDestroyTimer + Time.deltaTime;
            if (myDestroyTimer > 1)
            {
                myDestroyTimer = 0;
                Destroy(gameObject);
            }
        }
    }
}
