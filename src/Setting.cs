/*
 * Handles the in-game settings menu. Opening it pauses time, and the sound and key-layout
 * sub-panels replace the main panel. Closing the key panel saves the three skill button positions
 * to PlayerPrefs when the ButtonSkillMan flags all agree. It also raises the saved monster HP and
 * speed bonuses for the next level, reloads Scene2 for a replay, plays a click sound, opens web
 * pages and quits.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
	[Header("設定頁面")]
	public GameObject SettingYan;
	[Header("音量設定")]
	public GameObject SoundYan;
	[Header("按鍵設定")]
	public GameObject ButtonYan;
	[Header("按鍵目前位置")]
	public GameObject SkillManager1;
	public GameObject SkillManager2;
	public GameObject SkillManager3;


	public AudioClip ButtonMusic;
	public AudioSource AudioSource;




	public void ShowSetting()
	{
		SettingYan.SetActive(true);
		// A timeScale of 0 stops time-based movement while the panel is up. HideSetting and
		// OnLoading.StartClick set it back to 1.
		Time.timeScale = 0f;
	}
	public void HideSetting()
	{
		SettingYan.SetActive(false);
		Time.timeScale = 1f;
	}
	//音量設定
	public void SoundYanShowSetting()
	{
		SoundYan.SetActive(true);
		SettingYan.SetActive(false);
	}

	public void SoundYanHideSetting()
	{
		SoundYan.SetActive(false);
		SettingYan.SetActive(true);
	}

	//按鍵設定
	public void ButtonYanShowSetting()
	{
		ButtonYan.SetActive(true);
		SettingYan.SetActive(false);
	}

	public void ButtonYanHideSetting()
	{
		// Positions are saved only when all three flags are true or all are false. A mixed state
		// keeps the key panel open and only logs a message.
		if(ButtonSkillMan.Is1On&&ButtonSkillMan.Is2On&&ButtonSkillMan.Is3On)
		
		{
			ButtonYan.SetActive(false);
			SettingYan.SetActive(true);

			// Each button's world position is stored as three floats under its own key prefix.
			PlayerPrefs.SetFloat("散射存檔位置.x",SkillManager1.transform.position.x);
			PlayerPrefs.SetFloat("散射存檔位置.y",SkillManager1.transform.position.y);
			PlayerPrefs.SetFloat("散射存檔位置.z",SkillManager1.transform.position.z);


			PlayerPrefs.SetFloat("強力存檔位置.x",SkillManager2.transform.position.x);
			PlayerPrefs.SetFloat("強力存檔位置.y",SkillManager2.transform.position.y);
			PlayerPrefs.SetFloat("強力存檔位置.z",SkillManager2.transform.position.z);


			PlayerPrefs.SetFloat("雪牆存檔位置.x",SkillManager3.transform.position.x);
			PlayerPrefs.SetFloat("雪牆存檔位置.y",SkillManager3.transform.position.y);
			PlayerPrefs.SetFloat("雪牆存檔位置.z",SkillManager3.transform.position.z);
		}
		else if(!ButtonSkillMan.Is1On&&!ButtonSkillMan.Is2On&&!ButtonSkillMan.Is3On)
		{

			ButtonYan.SetActive(false);
			SettingYan.SetActive(true);

			PlayerPrefs.SetFloat("散射存檔位置.x",SkillManager1.transform.position.x);
			PlayerPrefs.SetFloat("散射存檔位置.y",SkillManager1.transform.position.y);
			PlayerPrefs.SetFloat("散射存檔位置.z",SkillManager1.transform.position.z);

			
			PlayerPrefs.SetFloat("強力存檔位置.x",SkillManager2.transform.position.x);
			PlayerPrefs.SetFloat("強力存檔位置.y",SkillManager2.transform.position.y);
			PlayerPrefs.SetFloat("強力存檔位置.z",SkillManager2.transform.position.z);

			
			PlayerPrefs.SetFloat("雪牆存檔位置.x",SkillManager3.transform.position.x);
			PlayerPrefs.SetFloat("雪牆存檔位置.y",SkillManager3.transform.position.y);
			PlayerPrefs.SetFloat("雪牆存檔位置.z",SkillManager3.transform.position.z);
		}
		else
		{
			Debug.Log("還沒選好");
		}

	}
	//離開遊戲
	public void OnExit()
	{
		// Quit has no effect inside the editor.
		Application.Quit ();
	}

	//下一關卡
	public void Next()
	{



		// Each bonus is the saved value plus one, so a stored 2 becomes 3. A missing key reads 0
		// and gives 1.
		onDeezanHealthMn.Deezan1Hp=PlayerPrefs.GetInt ("怪物1血量增福")+1;
		onDeezanHealthMn.Deezan2Hp=PlayerPrefs.GetInt ("怪物2血量增福")+1;
		onDeezanHealthMn.Deezan3Hp=PlayerPrefs.GetInt ("怪物3血量增福")+1;
		
		PlayerPrefs.SetInt ("怪物1血量增福", onDeezanHealthMn.Deezan1Hp);
		PlayerPrefs.SetInt ("怪物2血量增福", onDeezanHealthMn.Deezan2Hp);
		PlayerPrefs.SetInt ("怪物3血量增福", onDeezanHealthMn.Deezan3Hp);
		
		// Speed bonuses follow the same plus-one rule as the HP bonuses.
		onDeezanHealthMn.MonsterSpeed1 = PlayerPrefs.GetInt ("怪物1速度增福")+1;
		onDeezanHealthMn.MonsterSpeed2 = PlayerPrefs.GetInt ("怪物2速度增福")+1;
		onDeezanHealthMn.MonsterSpeed3 = PlayerPrefs.GetInt ("怪物3速度增福")+1;
		
		
		PlayerPrefs.SetInt ("怪物1速度增福", onDeezanHealthMn.MonsterSpeed1);
		PlayerPrefs.SetInt ("怪物2速度增福", onDeezanHealthMn.MonsterSpeed2);
		PlayerPrefs.SetInt ("怪物3速度增福", onDeezanHealthMn.MonsterSpeed3);

		Application.LoadLevel ("Scene2");

	}


	//再次遊玩
	public void Replay()
	{

		// Replay leaves the saved bonuses unchanged; it only copies them into onDeezanHealthMn
		// before reloading Scene2.
		onDeezanHealthMn.Deezan1Hp=PlayerPrefs.GetInt ("怪物1血量增福");
		onDeezanHealthMn.Deezan2Hp=PlayerPrefs.GetInt ("怪物2血量增福");
		onDeezanHealthMn.Deezan3Hp=PlayerPrefs.GetInt ("怪物3血量增福");
		
		PlayerPrefs.SetInt ("怪物1血量增福", onDeezanHealthMn.Deezan1Hp);
		PlayerPrefs.SetInt ("怪物2血量增福", onDeezanHealthMn.Deezan2Hp);
		PlayerPrefs.SetInt ("怪物3血量增福", onDeezanHealthMn.Deezan3Hp);

		onDeezanHealthMn.MonsterSpeed1 = PlayerPrefs.GetInt ("怪物1速度增福");
		onDeezanHealthMn.MonsterSpeed2 = PlayerPrefs.GetInt ("怪物2速度增福");
		onDeezanHealthMn.MonsterSpeed3 = PlayerPrefs.GetInt ("怪物3速度增福");
		
		
		PlayerPrefs.SetInt ("怪物1速度增福", onDeezanHealthMn.MonsterSpeed1);
		PlayerPrefs.SetInt ("怪物2速度增福", onDeezanHealthMn.MonsterSpeed2);
		PlayerPrefs.SetInt ("怪物3速度增福", onDeezanHealthMn.MonsterSpeed3);

		Application.LoadLevel("Scene2");

	}

	//按鈕聲音
	public void ButtonDegital()
	{
		// PlayOneShot plays the click on top of whatever this AudioSource is already playing.
		AudioSource.PlayOneShot(ButtonMusic);
		
	}
	//團隊網址
	public void ButtonRalvaTorURL()
	{

		// Opens a fixed web page in the default browser.
		Application.OpenURL("https://studio.example/");
	}

	//BOSSURL
	public void ButtonBossURL()

	{

		Application.OpenURL("http://maoudamashii.jokersounds.com/");
	}


}
