/*
 * Shows or hides a reset panel. On confirm, it sets the first-play flag to 0 and each of the three
 * monsters' health and speed values on onDeezanHealthMn to 3, saving each to PlayerPrefs.
 */
using UnityEngine;

public class GrandkaYanManager : MonoBehaviour {

	[Header ("關卡重置設定")]
	public GameObject GrandKaYan;

	public void ShowGrandKaYan () {
		GrandKaYan.SetActive (true);
	}

	public void HideGrandKaYan () {
		GrandKaYan.SetActive (false);
	}

	public void OnReSetGranKa () {
		onDeezanHealthMn.FirstPLay = 0;
		PlayerPrefs.SetInt ("第一次遊玩", onDeezanHealthMn.FirstPLay);

		onDeezanHealthMn.Deezan1Hp = 3;
		onDeezanHealthMn.Deezan2Hp = 3;
		onDeezanHealthMn.Deezan3Hp = 3;

		// GrandKaGo displays the first monster's stored value minus 2, so after a reset it reads
		// Level 1.
		PlayerPrefs.SetInt ("怪物1血量增福", onDeezanHealthMn.Deezan1Hp);
		PlayerPrefs.SetInt ("怪物2血量增福", onDeezanHealthMn.Deezan2Hp);
		PlayerPrefs.SetInt ("怪物3血量增福", onDeezanHealthMn.Deezan3Hp);

		onDeezanHealthMn.MonsterSpeed1 = 3;
		onDeezanHealthMn.MonsterSpeed2 = 3;
		onDeezanHealthMn.MonsterSpeed3 = 3;

		PlayerPrefs.SetInt ("怪物1速度增福", onDeezanHealthMn.MonsterSpeed1);
		PlayerPrefs.SetInt ("怪物2速度增福", onDeezanHealthMn.MonsterSpeed2);
		PlayerPrefs.SetInt ("怪物3速度增福", onDeezanHealthMn.MonsterSpeed3);

		GrandKaYan.SetActive (false);
	}
}
