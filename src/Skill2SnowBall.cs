/*
 * Launches a projectile at a fixed velocity that survives one trigger contact with a collider
 * tagged "deezan" and is destroyed on the second. Like the other projectiles, it also removes
 * itself once it has spent more than one second of frames not falling fast.
 */
using UnityEngine;

public class Skill2SnowBall : MonoBehaviour
{
    private float myDestroyTimer;

    /// <summary>
    /// Hits left before destruction. Start sets it to 2, so the second "deezan" contact brings it
    /// to 0.
    /// </summary>
    public int Skill2Health;
    void Start()
    {
        Skill2Health = 2;
        GetComponent<Rigidbody>().velocity = new Vector3(-15, 0, 40);
    }

    void Update()
    {
        // The timer only advances while vertical speed is above -0.1, and it keeps its total
        // between such frames.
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


        if (a.tag == "deezan")
        {
            Skill2Health= Skill2Health-1;

            if(Skill2Health == 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
