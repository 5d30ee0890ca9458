using UnityEngine;

[System.Serializable]
public class loadLevel : MonoBehaviour	{


	public string levelName = "easy";

	public divideAndExplosive divideScript ;
	
	public bool justOnce = false;
	
	
	public  void Start () {
		
		if(divideScript==null)
		divideScript = GetComponent<divideAndExplosive>();
	}
	
	public void Update () {
		
		//if fruit reaches certain depth,in other words if user is having fun,start the game again
		if(divideScript.fallSpeed<-3&& !justOnce){
			Camera.main.gameObject.SetActive(false);
			Application.LoadLevel(levelName);
			// Set once loaded, so later frames with fallSpeed still below -3 do not load again.
			justOnce = true;
		}
	}
}
