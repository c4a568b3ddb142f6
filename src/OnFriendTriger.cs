/*
 * Hitbox for an OnFriend1Controller parent. A snowball_D entering it spawns SnowBallBom, is
 * destroyed and costs the parent one myHP. The hitbox deactivates once that HP is 0 or less.
 */
using UnityEngine;

public class OnFriendTriger : MonoBehaviour
{
	public GameObject myFatherObject;
	private int myhp;
	public Animator an1;

	public GameObject SnowBallBom;

	// Update is called once per frame
	void Update () 
	{
		if(myFatherObject.GetComponent<OnFriend1Controller>().myHP <= 0)
		{
			this.gameObject.SetActive (false);
		}
	}
	void OnTriggerEnter (Collider a) 
	{
		if (a.tag == "snowball_D") 
		{
			Instantiate (SnowBallBom, a.transform.position, a.transform.rotation);
			
			Destroy (a.gameObject);

			myFatherObject.GetComponent<OnFriend1Controller>().myHP--;
			an1.Play ("Friend1 beHurt");

		}
		
	}
}
