/*
 * Drives the slicing round: each frame it moves the cutter transforms to where touches or the held
 * mouse button meet scene colliders, and casts a ray under each input point to slice whatever it
 * hits. A hit on a collider tagged "cutble" is retagged, then either ends the round (name
 * containing "bomb") or splits the fruit through divideAndExplosive, spawns a splash chosen by
 * name and scores it in displayPoints. The static isPause flag is shared with fruitGenerator,
 * which stops spawning once a bomb or Escape sets it; retryMenu then runs once to freeze the
 * score, show the final UI and store the score in PlayerPrefs.
 */
using UnityEngine;


[System.Serializable]
public class GameController : MonoBehaviour {
	
	//these are the cutters (that track touches)
	public Transform[] pointers;

	
	//flag to determine if its a menu level
public	bool isMenuLevel = false;

//UI text object
public	TextMesh scoreCountText;

//cam obj
public	Camera cam;

//amount of time pressed
public	float buttonPressedTime = 0f;

//auto destruction of trail on press more than certain duration
public	TrailRenderer trail;
	
	//static pause variable
	public static bool isPause = false;
	
	public static bool knife;

	// scores
	public int point;
	/// <summary>
	/// Running total; displayPoints adds to it and retryMenu copies it into scoreCard.currentScore
	/// and PlayerPrefs.
	/// </summary>
	public int scoreCounter = 0;
	public int sayac;
	
	//explosion effects for all fruits
	public GameObject[] splashEffect;	
	//point splash effect
	public GameObject displayText;
	 
	public GameObject displayText2;	
	//flag to stop score keeping when game is over
	public bool isGameOver = false;
	
	//gameobject splash re-instantiation
	public string fruitName;
	/// <summary>
	/// Counts sliced objects whose name matched one of the splash branches in isFruit.
	/// </summary>
	public int kes = 0;


	public GameObject retryMenuObject;

	/// <summary>
	/// Stays null until retryMenu first runs; once set, later retryMenu calls do nothing.
	/// </summary>
	public GameObject retryObject;

	
	void Start () {
		//-- set gravity
		Vector3 gravity = Physics.gravity;
		// Overrides gravity for every rigidbody in the scene; a bomb or Escape later sets it far
		// stronger.
		gravity.y = -30.41f;
		Physics.gravity = gravity;
	 

		// Menu scenes still split objects, but isFruit returns before scoring when this is set.
		if(Application.loadedLevelName.Contains("Menu"))
		{
			isMenuLevel = true;
			
		}
		
		// Reset on each scene start because a static field keeps its value across level loads.
		isPause = false;
	}
	
		
	void Update () {
		
		//game speed
		Time.timeScale = 1.5f;
		
		//unity's touch input interface
		if(Input.touchCount > 0) {
			// Only the first two touches move cutters (pointers[0] and pointers[1]); further
			// touches are ignored, so pointers needs at least two entries for two-finger input.
			for( int o = 0; o<Input.touchCount; o++) {
				if(o == 0) {
					pointers[0].position = MousePoint(Input.touches[0].position);
		 		
					isFruit(Input.touches[0].position);
					Vector3 firstPointer = pointers[0].position;
					// Pins the cutter to a fixed z instead of the depth of the surface the ray
					// hit.
					firstPointer.z = -78.8f;
					pointers[0].position = firstPointer;
				}else if(o == 1) {
					pointers[1].position  = MousePoint(Input.touches[1].position);
		 		
					isFruit(Input.touches[1].position);
					Vector3 secondPointer = pointers[1].position;
					secondPointer.z = -78.8f;
					pointers[1].position = secondPointer;
				}
			}
		}
		
		//mouse input
		if(Input.GetMouseButton(0))
		{
			
			// Mouse slicing only happens while the cursor moves with the button held, so a still
			// press does not keep slicing.
			if(Input.GetAxis("Mouse X")!=0)
			isFruit(Input.mousePosition);

			pointers[0].position = MousePoint(Input.mousePosition);
			Vector3 mousePointer = pointers[0].position;
			mousePointer.z = -78.8f;
			pointers[0].position = mousePointer;
			// Counts frames the button is held, not seconds.
			buttonPressedTime++;	
			
		
			
		}
		
		//escape button press
		if(Input.GetKey(KeyCode.Escape)){
					
			// GetKey is true on every frame the key is held; setting isPause below makes this
			// branch run only once per round.
			if(!isPause){
					Debug.Log("falsee1");						
				
				// Exact name match here, unlike the Contains check in Start.
				if(Application.loadedLevelName=="Menu"){
					Application.LoadLevel(1);
				}else{
					// Very strong gravity drags every rigidbody down at once, clearing fruit still
					// in the air.
					Vector3 gravity = Physics.gravity;
					gravity.y = -8000;
					Physics.gravity = gravity;
					Invoke("retryMenu",0);	
					isPause = true;
					Debug.Log("falsee3231");	
				}
				
			}		
			
		 }
		
	}
	
	/// <summary>
	/// Returns the world point under a screen position. If the ray misses within 1000 units, hit
	/// stays default and the origin is returned.
	/// </summary>
	public Vector3 MousePoint( Vector3 mousePos){
	
		Ray ray = cam.ScreenPointToRay(mousePos);
		RaycastHit hit = new RaycastHit();
		Physics.Raycast(ray, out hit, 1000f);
		return hit.point;
	}
	
	/// <summary>
	/// Scores a slice by its world height: y rounded, times ten, made positive. Example: y = 23.4
	/// gives 23, so 230 points and the label "Juicy"; y = -7.6 gives -8, so 80 points and an empty
	/// label. Nothing is shown or counted after game over.
	/// </summary>
	public void displayPoints (Vector3 position) {
		
		if(isGameOver)
		return;


		GameObject pointsDisplay = (GameObject)Instantiate(displayText, position, Quaternion.identity);
		TextMesh gfxText = pointsDisplay.GetComponent<TextMesh>();
		
		point = Mathf.RoundToInt(position.y)*10;
		
		if(point<0)	point*=-1;
		
		gfxText.text = ("+" +point);
		scoreCounter += point;
		scoreCountText.text = "Score :"+scoreCounter;
		
		//bonus text 
		if(point>0){
			// A bonus text is spawned for any nonzero score; scores from 10 to 90 or above 600 get
			// an empty label.
			GameObject bonusDisplay = (GameObject)Instantiate(displayText2, position, Quaternion.identity);
			TextMesh gfxText2 = bonusDisplay.GetComponent<TextMesh>();
		
			
			
			if(point>=100 && point<=200){						
				gfxText2.text = "Fresh";
			}else if(point>200&& point<=350){
				gfxText2.text = "Juicy";
			}else if(point>350 && point<=600){
				gfxText2.text = "Fruitiness";
			}else{
			
				gfxText2.text = string.Empty;	
			}
		
		}
	}
		

	//manage touches
 	public Vector3 isFruit(Vector3 mousePos){
	 // Returned unchanged, so callers always get Vector3.zero.
	 Vector3 totalPoint = Vector3.zero;
	 
	 Ray ray = cam.ScreenPointToRay(mousePos);
     RaycastHit hit = new RaycastHit();
		//slashes
		knife = true;
     	// Casts from the camera through the input point; a miss leaves everything unchanged.
     	if (Physics.Raycast(ray, out hit,1000f)) {
		
		if(hit.collider.tag == "cutble")
		{
				// After retagging, later rays no longer treat this object as sliceable, so it is
				// scored only once.
				hit.collider.tag = "Finish";
		
        string hitName = hit.collider.gameObject.name;
		fruitName = hit.collider.gameObject.name;
		
		//unAttched splash obj
		GameObject splash = null;
		

				if(hitName.Contains("bomb")){
						
						 Destroy(hit.collider.gameObject);
						
						// Keeps a second bomb from re-triggering the shake and retry countdown
						// once the round is paused.
						if(!isPause){
												
							
							// splashEffect needs at least six entries; index 5 is used for bombs.
							splash = Instantiate(splashEffect[5], hit.point, Quaternion.identity) as GameObject;
 
 							Vector3 gravity = Physics.gravity;
							gravity.y = -8000;
							Physics.gravity = gravity;
							// Shakes the camera; the shake component restores the position and
							// removes itself after its timeout.
							cam.gameObject.AddComponent(typeof(shakeGameObjectPosition));
							isPause = true;
							// retryMenu runs two seconds later, matching the shake's default
							// 2-second timeout.
							Invoke("retryMenu",2);
						}
						
						
				}else {
						
						if(scoreCountText!=null)
						scoreCountText.text = "Score :"+scoreCounter;
		
						
						divideAndExplosive divideScript = hit.collider.gameObject.GetComponent<divideAndExplosive>();
						// Only the collider is destroyed, after one second; divide schedules the
						// object itself for removal.
						Destroy(hit.collider,1);
						
						divideScript.divide();
						
					//splash spawn for all fruits		
				
						if(isMenuLevel)
						return totalPoint;
						
						// Objects whose name contains "Button" are split but not scored.
						if(hitName.Contains("Button"))
						return totalPoint;
						
						Debug.Log("Nelabu");
						
						//play gfxtext based on total points
						
						
						if(hitName.Contains("appleRed"))
 						{
							// The splash effect is chosen by name substring, and the first
							// matching branch wins, so branch order decides which effect a name
							// gets.
							splash = Instantiate(splashEffect[0], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
							}
							
						else if(hitName.Contains("apple"))
						{
							splash = Instantiate(splashEffect[0], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
												
						 
						else if(hitName.Contains("appleGreen"))
						{
							splash = Instantiate(splashEffect[0], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						 
						else if(hitName.Contains("grapefruit"))
						{
							splash = Instantiate(splashEffect[0], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						
						else if(hitName.Contains("water"))
						{
							splash = Instantiate(splashEffect[1], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						 
						else if(hitName.Contains("melon"))
						 {
							splash = Instantiate(splashEffect[1], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						
						else if(hitName.Contains("orange"))
						{
							splash = Instantiate(splashEffect[2], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						 
						else if(hitName.Contains("kiwi"))
						{
							splash = Instantiate(splashEffect[2], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						} 
						
						else if(hitName.Contains("lemon"))
						{
							splash = Instantiate(splashEffect[2], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						
						else if(hitName.Contains("cocoo"))
						{
							splash = Instantiate(splashEffect[3], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						
						else if(hitName.Contains("banana"))
						{
							splash = Instantiate(splashEffect[4], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
						
						else if(hitName.Contains("Star"))
						{
							splash = Instantiate(splashEffect[0], hit.point, Quaternion.identity) as GameObject;
							displayPoints(hit.point);
							kes++;
						}
				 		
				 		// Pushes the splash 100 units along its local z, away from the fruit's
				 		// position.
				 		if(splash!=null)	
				        splash.transform.Translate(0,0,100);
						
						}	 
          }
		}
	 return totalPoint;
    }
	
	//start retry countdown
	public void retryMenu()
	{
		// Runs once per round: retryObject is set further down, so repeated calls from Escape or
		// bombs do nothing.
		if(retryObject==null){
		button.gameObject.SetActive(false);
		
		Vector3 gravity = Physics.gravity;
		gravity.y = -8000;
		Physics.gravity = gravity;
		
		// Set before finalScoreUi is activated, so a scoreCard enabled with it reads this round's
		// score in OnEnable.
		scoreCard.currentScore = scoreCounter;
		
		ingameScoreUi.SetActive(false);
		finalScoreUi.SetActive(true);
		fbshare.SetActive(true);
		
		// Stops displayPoints from scoring slices that still happen after this point.
		isGameOver = true; 
		
		retryObject = (GameObject)Instantiate(retryMenuObject);
		
		scoreCountText.text = "Score : "+scoreCounter;
		
		// Stores only the latest score; the per-level best is kept by scoreCard.
		PlayerPrefs.SetInt("score", scoreCounter);
		
		Debug.Log(PlayerPrefs.GetInt("score"));
		}
	}

	public GameObject ingameScoreUi;
	public GameObject finalScoreUi;
	public GameObject fbshare;
	public GameObject button;
}
