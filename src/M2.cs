/*
 * A teammate's behaviour each frame. It is destroyed below 1 hit point. When the camera's
 * myTeamMod equals myTeam, holding the mouse sets isAutoAttack and letting go throws one snowball.
 * Otherwise, with auto attack it charges throw force until it reaches the maximum, then throws and
 * sometimes starts walking to a random point.
 */
using UnityEngine;
using System;

public class M2 : MonoBehaviour {
	[Header ("設定血量")]
	public int myHP ; 	
	[Header ("設定我是幾號可控制腳色")]
	public int myTeam ;
	[Header ("移動速度")]
	public float myMoveSpeed = 1.5f;
	[Header ("我丟出雪球的地方")]
	public GameObject myFirePoint;
	[Header ("我丟出去的雪球")]
	public GameObject mySnowBall;
	[Header ("腳色下面的板子")]
	public GameObject mySelectPlane ;
	[Header ("是否自動攻擊")]
	public bool isAutoAttack ;
	
	[Header ("我要亂跑的座標點")]
	public Vector3 myMoveTargetPoint ;
	[Header ("該亂跑了嗎？")]
	public bool isMoveTime ;
	private float myThrowForce;
	[Header ("丟雪球的力道增幅")]
	public float myThrowForceaddr ;
	[Header ("我丟雪球最大力")]
	public float myMaxThrowForce;

	void Start () {
	
	}
	void Update () {
		
		if (myHP < 1) {			
			Destroy(this.gameObject);
		
		}
		int myTeamMod = GameObject.Find ("MainCamera").GetComponent<onCameraForMoveObject> ().myTeamMod;
		
		if (myTeam == myTeamMod && Input.GetMouseButton (0)) {
			if (myTeam == 2) { isAutoAttack=false;}
			if (myTeam == 1 || myTeam == 3) { isAutoAttack = true ;}
			
			
			
		} else if (myTeam == myTeamMod && Input.GetMouseButtonUp (0)) {
			
			Instantiate (mySnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
		} else if (isAutoAttack ) {
			if (isMoveTime) {
				 myDeeZanMove();
			}else{
				if (myThrowForce >= myMaxThrowForce) {
					// With int arguments this gives 0 to 5, so values 3, 4 and 5, half of the six,
					// start a move.
					float dirandomSearchMonster = UnityEngine.Random.RandomRange(0 ,6);
					if(dirandomSearchMonster >2){			
					isMoveTime = true ;					
					myMoveTargetPoint.x = UnityEngine.Random.RandomRange(-17 , 17);
					myMoveTargetPoint.y = 0.5f;
					// The range runs downward, giving z from 0 to -16 and x from -17 to 16.
					myMoveTargetPoint.z = UnityEngine.Random.RandomRange(0 , -17);
					}
					myDeeZanThrowBall();
					myThrowForce = 0;				
				}else{								
					// With the scene's values, 1 a second up to 3, a throw comes every 3 seconds,
					// 90 frames of 1/30 s.
					myThrowForce =myThrowForce + Time.deltaTime * myThrowForceaddr; 				
				}						
			}
						
		} else {
		
		}
	}
	
	public void myDeeZanMove(){
		if (Vector3.Distance (this.gameObject.transform.position, myMoveTargetPoint) <1f) {
			isMoveTime = false;
		}else{
		// Each frame covers deltaTime × speed of the remaining distance, 0.05 at 1/30 s and 1.5,
		// so the walk slows and ends within 1 of the point.
		this.gameObject.transform.position = Vector3.Lerp (this.gameObject.transform.position, myMoveTargetPoint, Time.deltaTime * myMoveSpeed);
		}
	}
	
	public void myDeeZanThrowBall(){
		Instantiate (mySnowBall, myFirePoint.transform.position, myFirePoint.transform.rotation);
	
	}
}
