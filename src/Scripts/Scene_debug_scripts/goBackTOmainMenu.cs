/*
 * Draws a Back button in the bottom-right corner and loads the "Tittle" scene when it is clicked
 * or while Escape is held.
 */
using UnityEngine;

[System.Serializable]
public class goBackTOmainMenu : MonoBehaviour	{
	//ui skin
	public GUISkin skin;

	public void OnGUI () {

		GUI.skin = skin;
		
		if(GUI.Button(new Rect(Screen.width-140,Screen.height-80,140,60),"Back"))
		{
			Application.LoadLevel("Tittle");
				
		}
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("Tittle");
				
		}
		
	}
}
