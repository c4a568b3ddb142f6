/*
 * Replaces the Game object with a loading screen and loads levelToLoad asynchronously. Every frame
 * until the load finishes, it updates a percentage text and the progress bar's x scale.
 */
using UnityEngine;
using System.Collections;

public class OnLoading : MonoBehaviour 
{
	public string levelToLoad;
	public GameObject background;
	public GameObject text;
	public GameObject progressBar;
	public GameObject Game;
	private int loadProgress;
	// Use this for initialization
	void Start () 
	{
		Game.SetActive (true);
		background.SetActive (false);
	}
	public void StartClick(GameObject Loading)
	{
		// timeScale is global and carries over into the loaded scene, so this undoes the 0 set
		// while the settings panel is open.
		Time.timeScale = 1;
		StartCoroutine (DisplayLoadingScreen (levelToLoad));
	}
	
	IEnumerator DisplayLoadingScreen (string level) 
	{
		Game.SetActive (false);
		background.SetActive (true);
		progressBar.transform.localScale = new Vector3 (loadProgress, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
		text.GetComponent<GUIText>().text = "Loading Progress " + loadProgress + "%";
		AsyncOperation async = Application.LoadLevelAsync(level);  
		while (!async.isDone) 
		{    
			loadProgress = (int)(async.progress * 100);
			text.GetComponent<GUIText>().text = "Loading Progress " + loadProgress + "%";
			// The bar's x scale follows progress from 0 to 1, while the text shows it times 100;
			// for example, 0.45 gives 45%.
			progressBar.transform.localScale = new Vector3 (async.progress, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
			yield return null;  
		}
	}
}
