using UnityEngine;

[System.Serializable]
public class divideAndExplosive : MonoBehaviour	{
	
	 //splitted parts
	 public GameObject a1;
	 public GameObject b1;
	
	 //custom rotation script
	 public individualRotate inr;
	
	//chances of rotation value
	public int a = 0;
	public int speed = 2;
	
	//base  falling speed
	public float fallSpeed = 0;
	
	//begin splitted parts falling
	public bool isDown = false;

	/// <summary>
	/// The halves lose their colliders so rays only hit the whole object. Names containing "love"
	/// give both halves one shared random tint.
	/// </summary>
	public void Start () {

		Destroy(a1.GetComponent<Collider>());
		Destroy(b1.GetComponent<Collider>());
		Color color = new Color(Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f));

		if(gameObject.name.Contains("love")){
			a1.GetComponent<Renderer>().material.color = color;
			b1.GetComponent<Renderer>().material.color = color;
		
		}
		
	}
	
	//seperate into two
	public void divide() {
		
				// The Rigidbody is removed so Update's manual fall replaces physics. The object is
				// gone 20 seconds after splitting.
				Destroy(gameObject,20);
				Destroy(gameObject.GetComponent<Rigidbody>());
			 	inr.enabled = false;
			 	 
  			 	isDown = true;
				// The integer range excludes 2 and 0 becomes 1, so a is -2, -1 or 1 times speed.
				a = Random.Range(-2,2);
			 	 
			 	if(a==0)
					a=1;
			  
			     a *= speed;
	 
	}
	
	//gravity
	public void Update () {
		
		if(isDown){
			
			// The fall accelerates per frame, not per second.
			fallSpeed -= 0.05f;
			transform.Translate(0,fallSpeed,0);
			transform.rotation = Quaternion.identity;
			a1.transform.Translate(Vector3.right * -1);
			b1.transform.Translate(transform.up*1);
			
			//speciality - random rotations - for totally random effect
			a1.transform.Rotate(a,0,0);
			b1.transform.Rotate(a,0,0);
			
		
		}
	}
}
