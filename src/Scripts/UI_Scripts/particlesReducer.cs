/*
 * Shrinks the object uniformly from its starting x scale by speed units per second after a random
 * z rotation; once scale reaches zero or below, the last positive scale is kept.
 */
using UnityEngine;
[System.Serializable]
public class particlesReducer : MonoBehaviour	{
	
	public float scale = 0;
	public float speed = 0;
	
	
	
	
	public void Start () {
		
		scale = transform.localScale.x;
		
		//make  a bit random
		int rand = Random.Range(Random.Range(0,360),Random.Range(0,360));
	 
	 	transform.Rotate(0,0,rand);
	}
	
	public void Update () {
		
		if(scale >0){
			transform.localScale = new Vector3(scale,scale,scale);
		}
		 scale = scale - speed * Time.deltaTime;
	}
}
