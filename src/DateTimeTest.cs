/*
 * Daily sign-in: Start shows the saved last date and count, Update writes today's date into
 * dateTimeText every frame, and ChanDow, when that text differs from the last date, adds one to
 * the saved count at most once per run and saves the date.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DateTimeTest : MonoBehaviour {
	public Text dateTimeText;

	public Text lastdoTime;

	public Text ChanDow1;

	public int ChanDowMath;

	public Text ChanDowOnce;

	private bool isgood;

	void Start () {
		isgood = true ;
		lastdoTime.text = PlayerPrefs.GetString("上次遊戲時間");
	
		if (lastdoTime.text == "") {
			lastdoTime.text = "你第一次";
		}

		ChanDow1.text = "簽到次數:" + PlayerPrefs.GetInt ("簽到次數");

	}
	
	void Update () {
	
		dateTimeText.text = DateTime.Now.Year + "年 " +
			DateTime.Now.Month + "月 " +
			DateTime.Now.Day + "日 ";
	
	}

	public void ChanDow() {
		if (lastdoTime.text == dateTimeText.text) {
			ChanDowOnce.text = "你今天已經簽到過了";
			Debug.Log("你簽到過了");
		} else {
			if(isgood){
				ChanDowMath ++;
				// Example: ChanDowMath starts at 0, so a saved count of 4 becomes 5.
				ChanDowMath = ChanDowMath + PlayerPrefs.GetInt("簽到次數");
				ChanDow1.text = "簽到次數:" + ChanDowMath;
				PlayerPrefs.SetInt("簽到次數",ChanDowMath);
				isgood = false;
			}else{
				ChanDowOnce.text = "你今天已經簽到過了";
			}
				
			Debug.Log("簽到");

			PlayerPrefs.SetString("上次遊戲時間" , dateTimeText.text);
		}

	}
}
