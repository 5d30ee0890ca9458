/*
 * Floats a randomly tinted, slightly rotated object upward while it fades and shrinks, destroying
 * it once alpha reaches zero or after one second.
 */
using UnityEngine;

[System.Serializable]
public class moveUpwards : MonoBehaviour	{
	
	public float speed = 0.1f;

	public void Start () {
	 
	Destroy(this.gameObject, 1);
	GetComponent<Renderer>().material.color = new Color(Random.Range(0.0f,1f),Random.Range(0.0f,1f),Random.Range(0.0f,1f));		
	transform.Rotate(0,0,Random.Range(0,10));
	}
	
	public void Update () {
	
		transform.Translate(Vector3.up * speed *Time.deltaTime *1000 *2);
		
		
		Color color = GetComponent<Renderer>().material.color;
		// Fade and shrink are per frame, not scaled by time: at speed 0.1 alpha drops about 0.033
		// each frame, going from 1 to 0 in about 30 frames.
		color.a -= speed/3;
		GetComponent<Renderer>().material.color = color;
		
		Vector3 localScale = transform.localScale;
		localScale.x -= speed;
		localScale.y -= speed;
		transform.localScale = localScale;
		
		if (GetComponent<Renderer>().material.color.a >0){
			return;
		}
			Destroy(gameObject,0);
	}
}
