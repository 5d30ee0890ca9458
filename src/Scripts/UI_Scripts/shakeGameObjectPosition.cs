/*
 * Jitters the object by random offsets of up to shakeAmount on each axis every frame; offsets
 * accumulate, so after timeOut seconds the position recorded at Start is restored and the
 * component removes itself.
 */
using UnityEngine;

[System.Serializable]
public class shakeGameObjectPosition : MonoBehaviour	{
	
	public bool isShake = true;

	public Vector3 originalPosition;
	public float shakeAmount = 0.4f;
	public float timeOut = 2f;
	
	public void Start () {

		originalPosition = transform.position;
	
		Invoke("destroyGameObject",timeOut);	
		
	}
	public void destroyGameObject() {
		isShake = false;
		transform.position = originalPosition;
		Destroy(this);
		
	}
	
	public void Update () {
		
		if(!isShake){
			return;
		}
		transform.Translate(Random.Range(-shakeAmount,shakeAmount),Random.Range(-shakeAmount,shakeAmount)
			,Random.Range(-shakeAmount,shakeAmount));		
		
	}
}
