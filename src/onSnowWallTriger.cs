/*
 * Acts as a wall that absorbs three colliders tagged "snowball_D", destroying each one. The wall
 * destroys itself in the Update that follows its HP reaching zero.
 */
using UnityEngine;

public class onSnowWallTriger : MonoBehaviour
{
    public int hp;
    public GameObject SnowWall;

    void Start()
    {
        hp = 3;
    }

    void Update()
    {
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider a)
    {
        if (a.tag == "snowball_D")
        {
            hp--;
            Destroy(a.gameObject);
        }
    }
}
