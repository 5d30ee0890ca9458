using UnityEngine;

[System.Serializable]
public class gameObjectSizeIncrease : MonoBehaviour	{
	
	public float scale = 0;
	public float speed = 0;
	
	
	private float originalScale;

	public void OnEnable () {
	
		//save original scale value
		originalScale = transform.localScale.x;
		transform.localScale = Vector3.zero;
	}
	
	public void Update () {
		
		scale = scale + (speed * Time.deltaTime)*scale;
		
		if(scale >= originalScale) {
			return;
		}
		transform.localScale = new Vector3(scale,scale,scale);
		
	}
}
