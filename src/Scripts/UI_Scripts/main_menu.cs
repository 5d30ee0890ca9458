using UnityEngine;

[System.Serializable]
public class main_menu : MonoBehaviour	{
	
	//level name to load
	public string levelName = "easy";

	public  void Start () {
		
		// This scene loads levelName as soon as it starts.
		Application.LoadLevel(levelName);
		
	}
}
