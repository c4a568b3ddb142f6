/*
 * Lets the player assign three skills, in any order, to three ordered slots, and put back the
 * default layout. Each ButtonSettingChange method moves one skill's movable button over the next
 * free slot button and moves that skill's manager object onto the matching anchor. The three
 * static flags are shared by all three methods and record how many slots are filled. Start clears
 * the flags, records each movable button's home position and places the managers at positions kept
 * in PlayerPrefs. ButtonSettingRe empties the slots and returns everything to its default place.
 */
using UnityEngine;

public class ButtonSkillMan : MonoBehaviour {

	public GameObject SkillButton1;
	public GameObject SkillButton2;
	public GameObject SkillButton3;
	/// <summary>
	/// Home positions for the three movable buttons. Start copies each movable button's scene
	/// position here, and ButtonSettingRe moves the buttons back to them.
	/// </summary>
	public Transform SkillButtonTransForm1Fake;
	public Transform SkillButtonTransForm2Fake;
	public Transform SkillButtonTransForm3Fake;
	/// <summary>
	/// Movable buttons, one per skill, that ButtonSettingChange1/2/3 move onto a slot button.
	/// </summary>
	public GameObject SkillButton1Fack;
	public GameObject SkillButton2Fack;
	public GameObject SkillButton3Fack;

	/// <summary>
	/// Static, so they are shared by all three change methods and by every instance. The change
	/// methods only ever produce four states: none set, only Is1On, Is1On and Is2On, or all three.
	/// Together they count the filled slots from 0 to 3.
	/// </summary>
	public static bool Is1On;
	public static bool Is2On;
	public static bool Is3On;

	public GameObject SkillManager1;
	public GameObject SkillManager2;
	public GameObject SkillManager3;
	/// <summary>
	/// Anchor positions for slots 1, 2 and 3. The manager of whichever skill takes slot N is moved
	/// onto anchor N.
	/// </summary>
	public Transform SkillManagerInshin1;
	public Transform SkillManagerInshin2;
	public Transform SkillManagerInshin3;

	void Start () {
		Is1On = false;
		Is2On = false;
		Is3On = false;
		// Captured here so that ButtonSettingRe can later return the buttons to where the scene
		// placed them.
		SkillButtonTransForm1Fake.position = SkillButton1Fack.transform.position;
		SkillButtonTransForm2Fake.position = SkillButton2Fack.transform.position;
		SkillButtonTransForm3Fake.position = SkillButton3Fack.transform.position;
	

		// PlayerPrefs.GetFloat returns 0 for a missing key, so 0 means nothing is saved yet and
		// the current scene coordinate is stored. A saved coordinate of exactly 0 is treated the
		// same way and replaced.
		if (PlayerPrefs.GetFloat ("散射存檔位置.x") == 0) {
			PlayerPrefs.SetFloat("散射存檔位置.x" , SkillManager1.transform.position.x);
		}
		if (PlayerPrefs.GetFloat ("散射存檔位置.y") == 0) {
			PlayerPrefs.SetFloat ("散射存檔位置.y", SkillManager1.transform.position.y);
		}	
		if (PlayerPrefs.GetFloat ("散射存檔位置.z") == 0) {
			PlayerPrefs.SetFloat ("散射存檔位置.z", SkillManager1.transform.position.z);
		}

		if (PlayerPrefs.GetFloat ("強力存檔位置.x") == 0) {
			PlayerPrefs.SetFloat("強力存檔位置.x" , SkillManager2.transform.position.x);
		}
		if (PlayerPrefs.GetFloat ("強力存檔位置.y") == 0) {
			PlayerPrefs.SetFloat ("強力存檔位置.y", SkillManager2.transform.position.y);
		}	
		if (PlayerPrefs.GetFloat ("強力存檔位置.z") == 0) {
			PlayerPrefs.SetFloat ("強力存檔位置.z", SkillManager2.transform.position.z);
		}

		if (PlayerPrefs.GetFloat ("雪牆存檔位置.x") == 0) {
			PlayerPrefs.SetFloat("雪牆存檔位置.x" , SkillManager3.transform.position.x);
		}
		if (PlayerPrefs.GetFloat ("雪牆存檔位置.y") == 0) {
			PlayerPrefs.SetFloat ("雪牆存檔位置.y", SkillManager3.transform.position.y);
		}	
		if (PlayerPrefs.GetFloat ("雪牆存檔位置.z") == 0) {
			PlayerPrefs.SetFloat ("雪牆存檔位置.z", SkillManager3.transform.position.z);
		}

		// After seeding, every key exists, so each manager is placed at its stored position. On a
		// first run that is the position it already had.
		SkillManager1.transform.position = new Vector3 (PlayerPrefs.GetFloat ("散射存檔位置.x"),
		                                               PlayerPrefs.GetFloat ("散射存檔位置.y"),
		                                               PlayerPrefs.GetFloat ("散射存檔位置.z"));

		SkillManager2.transform.position = new Vector3 (PlayerPrefs.GetFloat ("強力存檔位置.x"),
		                                                PlayerPrefs.GetFloat ("強力存檔位置.y"),
		                                                PlayerPrefs.GetFloat ("強力存檔位置.z"));
		
		SkillManager3.transform.position = new Vector3 (PlayerPrefs.GetFloat ("雪牆存檔位置.x"),
		                                                PlayerPrefs.GetFloat ("雪牆存檔位置.y"),
		                                                PlayerPrefs.GetFloat ("雪牆存檔位置.z"));
	}
	
	void Update () {
	
	}


	/// <summary>
	/// Gives skill 1 the lowest free slot. For example, with no slot filled it takes slot 1, but if
	/// skill 3 was assigned first it takes slot 2. Calling it again moves skill 1 on to the next
	/// free slot. Once all three flags are true, the call does nothing.
	/// </summary>
	public void ButtonSettingChange1(){
		if (!Is1On) {
			Is1On = true;
			Is2On = false;
			Is3On = false;
			SkillButton1Fack.transform.position = new Vector3(SkillButton1.transform.position.x ,SkillButton1.transform.position.y ,SkillButton1.transform.position.z);
			SkillManager1.transform.position = new Vector3(SkillManagerInshin1.position.x ,SkillManagerInshin1.position.y , SkillManagerInshin1.position.z);
		} else if (!Is2On) {
			Is1On = true;
			Is2On = true;
			Is3On = false;
			SkillButton1Fack.transform.position = new Vector3(SkillButton2.transform.position.x ,SkillButton2.transform.position.y ,SkillButton2.transform.position.z);
			SkillManager1.transform.position = new Vector3(SkillManagerInshin2.position.x ,SkillManagerInshin2.position.y , SkillManagerInshin2.position.z);
		} else if (!Is3On) {
			Is1On = true;
			Is2On = true;
			Is3On = true;
			SkillButton1Fack.transform.position = new Vector3(SkillButton3.transform.position.x ,SkillButton3.transform.position.y ,SkillButton3.transform.position.z);
			SkillManager1.transform.position = new Vector3(SkillManagerInshin3.position.x ,SkillManagerInshin3.position.y , SkillManagerInshin3.position.z);
		}
	}

	/// <summary>
	/// Follows the same slot rules as ButtonSettingChange1, applied to skill 2's button and
	/// manager.
	/// </summary>
	public void ButtonSettingChange2(){
		if (!Is1On) {
			Is1On = true;
			Is2On = false;
			Is3On = false;
			SkillButton2Fack.transform.position = new Vector3(SkillButton1.transform.position.x ,SkillButton1.transform.position.y ,SkillButton1.transform.position.z);
			SkillManager2.transform.position = new Vector3(SkillManagerInshin1.position.x ,SkillManagerInshin1.position.y , SkillManagerInshin1.position.z);
		} else if (!Is2On) {
			Is1On = true;
			Is2On = true;
			Is3On = false;
			SkillButton2Fack.transform.position = new Vector3(SkillButton2.transform.position.x ,SkillButton2.transform.position.y ,SkillButton2.transform.position.z);
			SkillManager2.transform.position = new Vector3(SkillManagerInshin2.position.x ,SkillManagerInshin2.position.y , SkillManagerInshin2.position.z);
		} else if (!Is3On) {
			Is1On = true;
			Is2On = true;
			Is3On = true;
			SkillButton2Fack.transform.position = new Vector3(SkillButton3.transform.position.x ,SkillButton3.transform.position.y ,SkillButton3.transform.position.z);
			SkillManager2.transform.position = new Vector3(SkillManagerInshin3.position.x ,SkillManagerInshin3.position.y , SkillManagerInshin3.position.z);
		}
	}

	/// <summary>
	/// Follows the same slot rules, applied to skill 3.
	/// </summary>
	public void ButtonSettingChange3(){
		if (!Is1On) {
			Is1On = true;
			Is2On = false;
			Is3On = false;
			SkillButton3Fack.transform.position = new Vector3(SkillButton1.transform.position.x ,SkillButton1.transform.position.y ,SkillButton1.transform.position.z);
			SkillManager3.transform.position = new Vector3(SkillManagerInshin1.position.x ,SkillManagerInshin1.position.y , SkillManagerInshin1.position.z);
		} else if (!Is2On) {
			Is1On = true;
			Is2On = true;
			Is3On = false;
			SkillButton3Fack.transform.position = new Vector3(SkillButton2.transform.position.x ,SkillButton2.transform.position.y ,SkillButton2.transform.position.z);
			SkillManager3.transform.position = new Vector3(SkillManagerInshin2.position.x ,SkillManagerInshin2.position.y , SkillManagerInshin2.position.z);
		} else if (!Is3On) {
			Is1On = true;
			Is2On = true;
			Is3On = true;
			SkillButton3Fack.transform.position = new Vector3(SkillButton3.transform.position.x ,SkillButton3.transform.position.y ,SkillButton3.transform.position.z);
			SkillManager3.transform.position = new Vector3(SkillManagerInshin3.position.x ,SkillManagerInshin3.position.y , SkillManagerInshin3.position.z);
		}
	}

	/// <summary>
	/// Empties all slots so the next change call starts again at slot 1. Puts manager N back on
	/// anchor N, not at its saved PlayerPrefs position.
	/// </summary>
	public void ButtonSettingRe(){
		Is1On = false;
		Is2On = false;
		Is3On = false;
		SkillButton1Fack.transform.position = new Vector3(SkillButtonTransForm1Fake.position.x , SkillButtonTransForm1Fake.position.y , SkillButtonTransForm1Fake.position.z);
		SkillButton2Fack.transform.position = new Vector3(SkillButtonTransForm2Fake.position.x , SkillButtonTransForm2Fake.position.y , SkillButtonTransForm2Fake.position.z);
		SkillButton3Fack.transform.position = new Vector3(SkillButtonTransForm3Fake.position.x , SkillButtonTransForm3Fake.position.y , SkillButtonTransForm3Fake.position.z);
		SkillManager1.transform.position = new Vector3(SkillManagerInshin1.position.x ,SkillManagerInshin1.position.y , SkillManagerInshin1.position.z);
		SkillManager2.transform.position = new Vector3(SkillManagerInshin2.position.x ,SkillManagerInshin2.position.y , SkillManagerInshin2.position.z);
		SkillManager3.transform.position = new Vector3(SkillManagerInshin3.position.x ,SkillManagerInshin3.position.y , SkillManagerInshin3.position.z);
	}
}
