/*
 * Drives a volume slider for an AudioSource. Start loads the saved volume, or uses 0.2 until the
 * slider is first moved. VolumeChanged applies and saves slider values, and Update shows an extra
 * image only at full volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class DigitalController : MonoBehaviour {

	public AudioSource audioSource;
	public Slider SliderbarforDegital;
	public Text DigitalText;
	public GameObject ImageRightbar;
	
	private int FirstUse;
	
	void Start () {
		
		
		audioSource.volume = PlayerPrefs.GetFloat("音效音量");
		FirstUse = PlayerPrefs.GetInt ("FirstUse");
		// FirstUse stays 0 until VolumeChanged runs once, so before that the saved value is
		// ignored.
		if (FirstUse == 0) {
			audioSource.volume = 0.2f; } else {
		}
		
		SliderbarforDegital.value = audioSource.volume;
		DigitalText.text = Mathf.Floor (audioSource.volume * 100) + "%";
		
	}
	
	void Update () {
		
		if (SliderbarforDegital.value == 1) {
			
			ImageRightbar.SetActive (true);
		} else {
			ImageRightbar.SetActive (false);
		}
		
	}
	
	public void VolumeChanged (float newVolume){
		audioSource.volume = newVolume;
		DigitalText.text = Mathf.Floor (audioSource.volume * 100) + "%";
		PlayerPrefs.SetFloat ("音效音量", audioSource.volume);
		if (FirstUse == 0) {
			FirstUse = 2;
			PlayerPrefs.SetInt("FirstUse",FirstUse);
		}
	}
	
	
}
