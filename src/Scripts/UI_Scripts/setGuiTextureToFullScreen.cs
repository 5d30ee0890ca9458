using UnityEngine;

[System.Serializable]
public class setGuiTextureToFullScreen : MonoBehaviour	{
	
	public void Start () {

		
		//set width according to screen resolution
		int width = Screen.width;
		Rect resolution = GetComponent<GUITexture>().pixelInset;
		resolution.width = width;
		GetComponent<GUITexture>().pixelInset = resolution;
	
	
		//set height according to screen resolution
		int height = Screen.height;
		Rect Resolution = GetComponent<GUITexture>().pixelInset;
		Resolution.height = height;
		GetComponent<GUITexture>().pixelInset = Resolution;

		// destriy this script, because it is called everytime the level is loaded
		// we want to run this script only once
		Destroy(this);
		
	}
}
