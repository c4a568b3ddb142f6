/*
 * On the first run in scene index 1, pauses the game with the tutorial panel until GameStart saves
 * the tutorial as done. While it is not done, Update pauses again every frame. GameHelpOpen
 * reopens the panel on demand.
 */
using UnityEngine;

public class FirstPlayManager : MonoBehaviour {

	public GameObject FirstYan;

	private int firstMath;

	// Use this for initialization
	void Start () {
		firstMath = PlayerPrefs.GetInt ("新手教學");
		if (firstMath == 0 && Application.loadedLevel == 1) {
			Time.timeScale = 0;
			FirstYan.SetActive (true);
		} else {
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (firstMath == 0) {
			Time.timeScale = 0;
		}
	}

	public void GameStart() {
		FirstYan.SetActive (false);
		Time.timeScale = 1;
		firstMath = 1;
		PlayerPrefs.SetInt ("新手教學", firstMath);
	}

	public void GameHelpOpen() {
		Time.timeScale = 0f;
		FirstYan.SetActive (true);
	}
}
