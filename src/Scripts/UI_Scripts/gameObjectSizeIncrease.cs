using UnityEngine;

[System.Serializable]
public class gameObjectSizeIncrease : MonoBehaviour	{
	
	public float scale = 0;
	public float speed = 0;
	
	
	private float originalScale;
	private float startScale;

	public void OnEnable () {
	
		//save original scale and starting size values on the first enable, and grow from that size on each
		if(originalScale == 0) {
			originalScale = transform.localScale.x;
			startScale = scale;
		}
		// startScale must be above zero, since growth is proportional to scale.
		scale = startScale;
		transform.localScale = Vector3.zero;
	}
	
	public void Update () {
		
		// This is exponential growth: with speed 2 at 0.02 s per frame, scale multiplies by 1.04
		// each frame.
		scale = scale + (speed * Time.deltaTime)*scale;
		
		if(scale >= originalScale) {
			return;
		}
		transform.localScale = new Vector3(scale,scale,scale);
		
	}
}
