/*
 * Spins the object every frame about y and z by a random multiple of speed: Random.Range(-2,2)
 * yields -2, -1, 0 or 1, and zero is replaced with 1.
 */
using UnityEngine;
//individual random rotate
[System.Serializable]
public class individualRotate : MonoBehaviour	{
	
	public int a = 0;
	public int speed = 0;
	
	public void Start () {
		
		a = Random.Range(-2,2);
			 	 
			 	if(a==0)
					a=1;
			  
			     a *= speed;
	}
	
	public void Update () {
		
		transform.Rotate(0,a,a);
	}
}
