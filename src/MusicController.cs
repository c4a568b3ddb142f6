/*
 * Keeps a single background music object alive across scene loads and stores its volume in
 * PlayerPrefs. Each frame it rebinds the volume slider, percentage label and full-volume marker to
 * the settings UI of the loaded scene. VolumeChanged is the slider handler: it saves the volume
 * and marks it as saved, so Start stops using the default.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicController : MonoBehaviour
{

	public GameObject Music;
	public AudioSource audioSource;
	public Slider SlierforBackGround;
	public GameObject ImageRightbar;
	public Text nerds;
	private int msg3;
	private static bool AudioBegin = false;
	private GameObject SettingMananger;
	private GameObject otherSound;
	void Awake ()
	{
		otherSound = GameObject.FindGameObjectWithTag ("Game Music");
		// If the tag search returns a different object, such as a copy kept from an earlier scene,
		// this one destroys itself.
		if (otherSound == this.gameObject) {

			// AudioBegin is static and stays true for the whole run, so DontDestroyOnLoad is
			// applied only once.
			if (!AudioBegin) {

				DontDestroyOnLoad (gameObject);
				AudioBegin = true;
			}
		} else {
			Destroy (gameObject);
		}
	}
	// Use this for initialization
	void Start ()
	{
		audioSource = GetComponent<AudioSource> ();
		audioSource.volume = PlayerPrefs.GetFloat ("音樂音量");
		msg3 = PlayerPrefs.GetInt ("msg3");
		// msg3 reads 0 until VolumeChanged stores 2, so before any saved change the volume starts
		// at 0.2.
		if (msg3 == 0) {
			audioSource.volume = 0.2f;
		}

		SlierforBackGround.value = audioSource.volume;

		// Floor of volume times 100; for example, 0.257 shows as "25%".
		nerds.text = Mathf.Floor (audioSource.volume * 100) + "%";

	}
	
	// Update is called once per frame
	void Update ()
	{


		if (Application.loadedLevelName == "Scene1")
		{
			audioSource.enabled = false;
			SettingMananger = GameObject.FindGameObjectWithTag("SettingMananger");
			// In Scene1 each reference is looked up again only when the object it pointed to was
			// destroyed with the old scene, which Unity reports as null.
			if (SlierforBackGround == null) {

				SlierforBackGround = SettingMananger.transform.Find ("SoundYan/SliderforBackGround").gameObject.GetComponent<Slider> ();
			} 
			if (ImageRightbar == null) {

				ImageRightbar = SettingMananger.transform.Find ("SoundYan/SliderforBackGround/RightBar").gameObject;

			} 
			if (nerds == null) {

				nerds = SettingMananger.transform.Find ("SoundYan/Sound per").gameObject.GetComponent<Text> ();
			}

		}

		if (Application.loadedLevelName == "Scene2")
		{
			audioSource.enabled = true;
			SettingMananger = GameObject.FindGameObjectWithTag("SettingMananger");
			SlierforBackGround = SettingMananger.transform.Find ("SoundYan/SliderforBackGround").gameObject.GetComponent<Slider> ();
			ImageRightbar = SettingMananger.transform.Find ("SoundYan/SliderforBackGround/RightBar").gameObject;
			nerds = SettingMananger.transform.Find ("SoundYan/Sound per").gameObject.GetComponent<Text> ();

		}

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
