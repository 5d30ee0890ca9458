/*
 * Each time it is enabled, shows currentScore and the stored best for the loaded scene, saving a
 * new best and activating newCard when the best is beaten, then slides the card back from a random
 * offset to its start position.
 */
using UnityEngine;

[System.Serializable]
public class scoreCard : MonoBehaviour 
{


	public TextMesh currentSCoreText, highScoreText;
	
	public static int currentScore =0;
	
	public Vector3 originalPosition;
	public float slideSpeed;
	
	public GameObject newCard;
	
	
	void OnEnable () {
		originalPosition  = transform.position;
		// The offset is 0 to 90 units in steps of 10 on x and y; Update moves it back by
		// slideSpeed units per frame.
		transform.Translate(Random.Range(0,10)*10,Random.Range(0,10)*10,0);
		
		if(PlayerPrefs.GetInt(Application.loadedLevelName+"_BestSCore")<currentScore)
		{
			newCard.SetActive(true);
			PlayerPrefs.SetInt(Application.loadedLevelName+"_BestSCore",currentScore);
		}
		
		currentSCoreText.text = "" + currentScore;
		highScoreText.text = ""  + PlayerPrefs.GetInt(Application.loadedLevelName+"_BestSCore");
	}

 	void Update () {
			
		transform.position =  Vector3.MoveTowards(transform.position, originalPosition, slideSpeed);
	}
}
