/*
 * Launches a projectile toward negative z with a slight upward start, (0, 4, -30). It destroys the
 * projectile after the usual one-second timer, or at once when it meets a collider tagged
 * "Skill2SnowBall".
 */
using UnityEngine;

public class onSnowBall_deezan : MonoBehaviour
{
    private float myDestroyTimer;

    void Start()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(0, 4, -30);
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

    void OnTriggerEnter(Collider a)
    {
        // Only this projectile is removed here. The skill-2 ball loses health through its own
        // "deezan" check.
        if(a.tag=="Skill2SnowBall")
        {
            Destroy(gameObject);
        }
    }
}
