using UnityEngine;

[System.Serializable]
public class renderOnOff : MonoBehaviour	{
	
	 
	 public float on = 0;
	
	public void Update () {
		
	//randomly shows or hides the prompt text
		if(Random.Range(0,10)>5)
		{
			GetComponent<GUIText>().text = "Slice to Begin"; 
			
		}else{
			GetComponent<GUIText>().text = string.Empty; 
		}
		
	}
}
