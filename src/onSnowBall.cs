/*
 * Sets a thrown snowball's start velocity and later destroys it with the same timer as the other
 * projectiles.
 */
using UnityEngine;

public class onSnowBall : MonoBehaviour
{
    public float myforce;
    private float myDestroyTimer;

    void Start()
    {
        

        // If the controller in any of team slots 1, 2 or 3 is auto-attacking, every snowball gets
        // the fixed velocity, whichever character threw it. Slot 0 is not checked.
        if (GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myTeam[1].GetComponent<onMyController>().isAutoAttack)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0.2f, 20f);
        }
        else if (GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myTeam[2].GetComponent<onMyController>().isAutoAttack)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0.2f, 20f);
        }
        else if(GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myTeam[3].GetComponent<onMyController>().isAutoAttack)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0.2f, 20f);
        }
        else
        {
            // Uses the throw force built up on the camera script. For example, a force of 30 gives
            // velocity (0, 0.3, 30). The force is then zeroed so the next throw starts from
            // nothing.
            myforce = GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myThrowForce;
            GetComponent<Rigidbody>().velocity = new Vector3(0, myforce * 0.01f, myforce);
            GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myThrowForce = 0;
        }

    }

    void Update()
    {
        // Falling frames add nothing to the timer, but they also don't reset it.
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
