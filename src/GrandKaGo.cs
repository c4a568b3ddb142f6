using UnityEngine;
using UnityEngine.UI;

public class GrandKaGo : MonoBehaviour {

	public Text GrandKaLevel;



	void Start () {
		GrandKaLevel.text = "Level " + (PlayerPrefs.GetInt ("怪物1血量增福") - 2);


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
