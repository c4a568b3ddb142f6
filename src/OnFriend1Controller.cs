/*
 * Runs an allied character each frame. When all three monster flags are 1 it plays the win
 * trigger. When myHP reaches 0 it plays the death trigger and hides itself 1.9 seconds later.
 * Auto-attack also stops when the player dies. When its team is selected, holding the mouse tints
 * its plate green and releasing throws a snowball. Otherwise auto-attack charges myThrowForce,
 * throws, and sometimes wanders.
 */
using UnityEngine;

public class OnFriend1Controller : MonoBehaviour 
{
	[Header("女角1放這")]
	public Animator an1;
	[Header("設定血量")]
	public int myHP;
	[Header("設定我是幾號可控制腳色")]
	public int myTeam;
	[Header("我丟出雪球的地方")]
	public GameObject myFirePoint;
	[Header("我丟出去的雪球")]
	public GameObject mySnowBall;
	[Header("腳色下面的板子")]
	public GameObject mySelectPlane;
	[Header("是否自動攻擊")]
	public bool isAutoAttack;
	[Header("我要亂跑的座標點")]
	public Vector3 myMoveTargetPoint;
	[Header("移動速度")]
	public float myMoveSpeed;
	[Header("該亂跑了嗎？")]
	public bool isMoveTime;
	private float myThrowForce;
	[Header("丟雪球的力道增幅")]
	public float myThrowForceaddr;
	[Header("我丟雪球最大力")]
	public float myMaxThrowForce;
	private float myDestroyTimer;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(onDeeZan.Monster1Die==1&&onDeeZan2.Monster2Die==1&&onDeeZan3.Monster3Die==1)
		{
			isAutoAttack = false;
			an1.SetTrigger ("Friend1 Win");
			
		}
		if(myHP <= 0)
		{
			isAutoAttack = false;
			an1.SetTrigger ("Friend1 Die");
			// The timer gives the death animation 1.9 seconds before the object is hidden.
			myDestroyTimer += Time.deltaTime;
			if(myDestroyTimer > 1.9f)
			{
				this.gameObject.SetActive (false);
				myDestroyTimer = 0;
			}
			
		}
		if(onMyController.PlayerIsDie == true)
		{
			
			isAutoAttack = false;
		}
		
		
		if(myTeam == GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myTeamMod &&Input.GetMouseButton (0))
		{
			mySelectPlane.GetComponent<MeshRenderer>().material.color = Color.green;
		}
		else if(myTeam == GameObject.Find("MainCamera").GetComponent<onCameraForMoveObject>().myTeamMod &&Input.GetMouseButtonUp (0))
		{
			Instantiate (mySnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
		}
		else if (isAutoAttack ) 
		{
			if(isMoveTime)
			{
				myDeeZanMove ();
			}
			else
			{
				// For example, with myThrowForceaddr 2 and myMaxThrowForce 4, a throw happens
				// about every 2 seconds, after which myThrowForce resets to 0.
				if(myThrowForce >= myMaxThrowForce)
				{
					float dirandomSearchMonster = UnityEngine.Random.RandomRange (0, 6); 
					if(dirandomSearchMonster > 2)
					{
						isMoveTime = true;
						// Wander target: x from -6 to 11.72, fixed height 0.5, z between -1.6 and
						// -12.83.
						myMoveTargetPoint.x = UnityEngine.Random.RandomRange (-6, 11.72f); 
						myMoveTargetPoint.y = 0.5f;
						myMoveTargetPoint.z = UnityEngine.Random.RandomRange (-1.6f, -12.83f);
					}
					myDeeZanThrowBall ();
					myThrowForce = 0;
				}
				else
				{
					myThrowForce += Time.deltaTime * myThrowForceaddr;
				}
			}
			
			
		} 
	}
	//自動亂跑
	public void myDeeZanMove () 
	{
		if (Vector3.Distance (this.gameObject.transform.position, myMoveTargetPoint) < 1) 
		{
			isMoveTime = false;
		}
		else
		{
			// Lerp covers a fraction of the remaining gap each frame, so it slows near the target.
			// With deltaTime 0.02 and myMoveSpeed 2 that fraction is 4%. The 1-unit distance check
			// above ends the wander.
			this.gameObject.transform.position = Vector3.Lerp (this.gameObject.transform.position, myMoveTargetPoint, Time.deltaTime * myMoveSpeed);
			
		}
	}
	//自動攻擊
	public void myDeeZanThrowBall ()
	{
		an1.Play ("Friend1 Fight");
		Instantiate (mySnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
		
	}
	
}
