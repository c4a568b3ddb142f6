/*
 * The same hitbox as OnFriendTriger, but for an OnFriend1Controller2 parent. Each snowball_D hit
 * spawns SnowBallBom, plays the hurt state, removes the ball and lowers the parent's myHP by one.
 */
using UnityEngine;

public class OnFriendTriger1 : MonoBehaviour {
	public GameObject myFatherObject;
	private int myhp;
	public Animator an1;

	public GameObject SnowBallBom;
	
	// Update is called once per frame
	void Update () 
	{
		if(myFatherObject.GetComponent<OnFriend1Controller2>().myHP <= 0)
		{
			this.gameObject.SetActive (false);
		}
	}
	void OnTriggerEnter (Collider a) 
	{
		if (a.tag == "snowball_D") 
		{
			Instantiate (SnowBallBom, a.transform.position, a.transform.rotation);
			
			an1.Play ("FriendGigi beHurt");
			Destroy (a.gameObject);
			myFatherObject.GetComponent<OnFriend1Controller2>().myHP--;
		}
		
	}
}
