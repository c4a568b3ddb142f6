using UnityEngine.UI;
using UnityEngine;

public class HpUiBar : MonoBehaviour {
	public Slider slider;
	public GameObject target;
	private bool suv;
	public float offsetY = 30f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 screenPoint = Camera.main.WorldToScreenPoint (target.transform.position);
		slider.GetComponent<RectTransform>().position = screenPoint + Vector2.up * offsetY;
	}
}
