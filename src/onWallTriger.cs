/*
 * Destroys every collider tagged "snowball_D" that enters this trigger.
 */
using UnityEngine;

public class onWallTriger : MonoBehaviour
{

    


    void Update()
    {

    }

    void OnTriggerEnter(Collider a)
    {


        if (a.tag == "snowball_D")
        {

            Destroy(a.gameObject);
        }
    }
}
