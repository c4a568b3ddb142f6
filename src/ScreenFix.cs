/*
 * Sets the orthographic size so a 1280x720 design fits the screen width. A 4:3 screen gives 0.75 ×
 * 1.778 × 10 ≈ 13.3; screens at 16:9 or wider stay at 10.
 */
using UnityEngine;

public class ScreenFix : MonoBehaviour 
{
	public float baseWidth = 1280.0f;
	public float baseHeight = 720.0f;
	public float baseOrthographicSize = 10.0f;
	
	void Awake()
	{
		Resources.UnloadUnusedAssets();
		float screenAspect = (float)Screen.height / Screen.width;
		float worldSpaceHeight = screenAspect * baseWidth / baseHeight * baseOrthographicSize;
		this.GetComponent<Camera>().orthographicSize = Mathf.Max(worldSpaceHeight, baseOrthographicSize);
	}
}
