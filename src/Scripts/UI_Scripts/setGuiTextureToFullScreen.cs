using UnityEngine;

[System.Serializable]
public class setGuiTextureToFullScreen : MonoBehaviour	{
	
	public void Start () {

		
		//set width according to screen resolution
		Rect resolution = GetComponent<GUITexture>().pixelInset;
		// The size is read once at load, so later resolution changes are not followed.
		resolution.width = Screen.width;
	
	
		//set height according to screen resolution
		resolution.height = Screen.height;
		GetComponent<GUITexture>().pixelInset = resolution;

		// destriy this script, because it is called everytime the level is loaded
		// we want to run this script only once
		Destroy(this);
		
	}
}
