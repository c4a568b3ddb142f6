/*
 * Loads the saved music volume into this scene's AudioSource, slider and percentage label, and
 * saves every slider change. It shows the full-volume marker only while the slider is exactly 1.
 * It uses the same PlayerPrefs keys as MusicController, so both read and write one stored volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicController0 : MonoBehaviour
{
	public AudioSource audioSource;
	public Slider SlierforBackGround;
	public GameObject ImageRightbar;
	public Text nerds;
	private int msg3;
	private static bool AudioBegin = false;
	//音樂物件
	private GameObject otherSound;


	// Use this for initialization
	void Start ()
	{
		audioSource = GetComponent<AudioSource> ();
		audioSource.volume = PlayerPrefs.GetFloat ("音樂音量");
		msg3 = PlayerPrefs.GetInt ("msg3");
		// 0.2 is the default until a change sets msg3 to 2.
		if (msg3 == 0) {
			audioSource.volume = 0.2f;
		}

		SlierforBackGround.value = audioSource.volume;

		nerds.text = Mathf.Floor (audioSource.volume * 100) + "%";

	}
	
	// Update is called once per frame
	void Update ()
	{



		//到達聲音最大的時候
		if (SlierforBackGround.value == 1f) {
			ImageRightbar.SetActive (true);
		} else {
			ImageRightbar.SetActive (false);
		}
	}



	public void VolumeChanged (float newVolume)
	{

		audioSource.volume = newVolume;
		nerds.text = Mathf.Floor (audioSource.volume * 100) + "%";
		PlayerPrefs.SetFloat ("音樂音量", audioSource.volume);
		if (msg3 == 0) {
			msg3 = 2;
			PlayerPrefs.SetInt ("msg3", msg3);
		}
	}
}
