/*
 * Spawns a random prefab from fruit at this object's position on a repeating timer that starts
 * after startTime, skips spawns while GameController is paused, and removes each spawned object
 * after ten seconds.
 */
using UnityEngine;

[System.Serializable]
public class fruitGenerator : MonoBehaviour	{
	//list of fruits to spawn
	public GameObject[] fruit;
	
	//interval
	public float startTime = 0f;
	public float interval = 0f;
	
	public void Start () {
		
		InvokeRepeating("genNewFruit",startTime,interval);
		
	}
	public void genNewFruit () {
		
		if(GameController.isPause)
		return;
		
		
		GameObject fruitGen = (GameObject)Instantiate(fruit[Random.Range(0,fruit.Length)],
		transform.position,transform.rotation);
		//destry not visible fruits
		Destroy(fruitGen,10);
		
	}
}
