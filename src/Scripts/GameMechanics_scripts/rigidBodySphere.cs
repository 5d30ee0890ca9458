/*
 * Launches the object upward once on start, after moving it to layer 1 and turning off collisions
 * between layer 1 objects scene-wide.
 */
using UnityEngine;

[System.Serializable]
public class rigidBodySphere : MonoBehaviour	{
	
	 //splashes ragdoll speed
	public float force = 3000;
	
	public void Start () {
		
		gameObject.layer = 1;
		Physics.IgnoreLayerCollision(1,1);
		GetComponent<Rigidbody>().AddForce(transform.up*force);
		
		
	}
}
