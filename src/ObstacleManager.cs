/*
 * Drives a run through a level clock that walks the LevelManager table, timed barrel spawning at
 * seven fixed slots above the stick, and tap handling that destroys barrels and grants bonuses.
 * SetLevelParameters copies the current row into fields, and each spawned barrel gets the
 * explosion values through its ObstacleSelfDestroyer. GameScreenButtonManager turns spawning off
 * and on through isObstacleManagerActive and supplies the pause and reduced-gravity flags.
 * GameOver reads currentLevel and destroyedObstacleCount and sends the GameOver message that ends
 * level progression and spawning here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObstacleManager : MonoBehaviour {

	public GameObject obstacle, freezeSkyObstacle, freezeGroundObstacle, decreaseGravityObstacle, cannonObstacle, stick, energyBlast;
	public GameScreenButtonManager buttonMgr;
	public LevelManager levelMgr;
	public int totalLevelCount;	
	public Text levelText, destroyedObstacleCountText;
	public int currentLevel, destroyedObstacleCount;	
	public GameObject stickBottomBound;
	private bool isGameOver;
	private int currentLevelTime;
	private float currentObstacleInstantiateFrequence, currentExplosionForce, currentObstacleExplosionCountdownTimer;
	private int currentBarrelCreatedAtOnce;
	private float currentStickBottomBoundYPos;
	private float stickStartPos, stickEndPos;
	private Vector3 obstaclePos;
	/// <summary>
	/// Number of spawn slots across the stick.
	/// </summary>
	private int barrelCreationDistanceInterval = 7;
	private int randObstaclePos, randObstacleValue;
	private float currentTime, lastObstacleInstantiationTime;
	private GameObject createdObstackle, createdEnergyBlast;
	private float barrelCreationDistance;
	private Vector3[] positionsOfInstantiatedBarrels;
	private bool isDecreaseGravityEnabled;
	/// <summary>
	/// Cleared by pausing, by the freeze-sky bonus and by game over.
	/// </summary>
	public bool isObstacleManagerActive = true;

	// Use this for initialization
	void Start () {
		//set level parameters
		SetLevelParameters ();

		//set the screen positions of the stick edges
		stickStartPos = Camera.main.WorldToScreenPoint (new Vector3 (stick.transform.position.x - stick.GetComponent<Renderer> ().bounds.size.x / 2, 0, 0)).x;
		stickEndPos = Camera.main.WorldToScreenPoint (new Vector3 (stick.transform.position.x + stick.GetComponent<Renderer> ().bounds.size.x / 2, 0, 0)).x;

		//set the distance between the barrel generation points
		barrelCreationDistance = (stickStartPos - stickEndPos) / barrelCreationDistanceInterval;	

		// Slots are converted to world space only once, so they match the stick's position at
		// start.
		positionsOfInstantiatedBarrels = new Vector3[barrelCreationDistanceInterval];
		for (int i = 0; i < barrelCreationDistanceInterval; i++) {
			positionsOfInstantiatedBarrels[i] = Camera.main.ScreenToWorldPoint(new Vector3(stickStartPos - (barrelCreationDistance * (i + 1)), Screen.height, 1));					
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame so that barrels spawned while the bonus runs get the reduced gravity.
		isDecreaseGravityEnabled = buttonMgr.isDecreaseGravityActivated;

		//increment timers
		currentTime += Time.deltaTime;	

		//move to next level after the time limit is exceeded
		if (currentTime >= currentLevelTime && !isGameOver) {
			currentLevel++;
			levelText.text = (currentLevel+1).ToString();
			currentTime = 0;
			if(currentLevel <= totalLevelCount){
				SetLevelParameters();
			}
		}

		//barrel generation
		if (isObstacleManagerActive) {
			lastObstacleInstantiationTime += Time.deltaTime;
			if (lastObstacleInstantiationTime >= currentObstacleInstantiateFrequence) {
				// When the interval passes, currentBarrelCreatedAtOnce barrels are made in the
				// same frame. Each picks a slot from 0 to 6 on its own, so two barrels can share a
				// slot.
				for (int j = 0; j < currentBarrelCreatedAtOnce; j++) {
					lastObstacleInstantiationTime = 0;
					
					//get a random position based on the barrels "creation distance"
					randObstaclePos = Random.Range (0, barrelCreationDistanceInterval);
					

					//set the position of the barrel to the random position
					obstaclePos = positionsOfInstantiatedBarrels[randObstaclePos];
					
					//get a random value to determine the type of the barrel
					randObstacleValue = Random.Range (0, 100);
					
					// The random value runs from 0 to 99, and each bonus band widens downward by
					// one for every five levels through integer division. At level 0 the bands are
					// 8-9 for freeze sky, 29 for freeze ground, 48-49 for gravity and 69 for
					// cannon, giving 2, 1, 2 and 1 percent. At level 10 they are 6-9, 27-29, 46-49
					// and 67-69. Every other value gives a plain barrel.
					if (randObstacleValue < 10 && randObstacleValue >= 8-currentLevel/5) {
						createdObstackle = Instantiate (freezeSkyObstacle, obstaclePos, Quaternion.identity) as GameObject;
						// The name is how a later tap tells which bonus to grant. Plain barrels
						// get a numeric suffix that matches no bonus case.
						createdObstackle.name = "Obstacle_FreezeSky";
					}
					else if (randObstacleValue < 30 && randObstacleValue >= 29-currentLevel/5) {
						createdObstackle = Instantiate (freezeGroundObstacle, obstaclePos, Quaternion.identity) as GameObject;
						createdObstackle.name = "Obstacle_FreezeGround";
					}
					else if (randObstacleValue < 50 && randObstacleValue >= 48-currentLevel/5) {
						createdObstackle = Instantiate (decreaseGravityObstacle, obstaclePos, Quaternion.identity) as GameObject;
						createdObstackle.name = "Obstacle_DecreaseGravity";
					}
					else if (randObstacleValue < 70 && randObstacleValue >= 69-currentLevel/5) {
						createdObstackle = Instantiate (cannonObstacle, obstaclePos, Quaternion.identity) as GameObject;
						createdObstackle.name = "Obstacle_Cannon";
					}
					else {
						createdObstackle = Instantiate (obstacle, obstaclePos, Quaternion.identity) as GameObject;	
						createdObstackle.name = "Obstacle"+Random.Range(0, 1000).ToString();
					}

					//set its gravity based on decrease gravity boolean
					if (isDecreaseGravityEnabled) {
						createdObstackle.GetComponent<Rigidbody2D> ().gravityScale = SettingsManager.DecreasedOstacleGravity;
					} else {
						createdObstackle.GetComponent<Rigidbody2D> ().gravityScale = SettingsManager.NormalOstacleGravity;
					}
					// The barrel receives the current level's countdown and force when it is
					// created, so a level change does not affect barrels already falling.
					createdObstackle.GetComponent<ObstacleSelfDestroyer>().obstacleExplosionCountdownTimer = currentObstacleExplosionCountdownTimer;
					createdObstackle.GetComponent<ObstacleSelfDestroyer>().explosionForce = currentExplosionForce;
					
					
					
				}
			}
		}
		
		//player tapping the barrel for bonus
		if(!buttonMgr.isGamePaused){
					// Taps are handled only while not paused. The 2D raycast starts at the tap's
					// world position, and only hits tagged Obstacle are processed.
					if(Input.GetMouseButtonDown (0)){
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						RaycastHit2D hit;
						
						hit = Physics2D.Raycast (ray.origin, ray.direction);
						
						//if the ray hit an obstacle
						if (hit.transform != null) {
							if(hit.transform.tag.Equals("Obstacle")){					
								// A bonus barrel adds one stored charge and refreshes the HUD
								// counts. Plain barrels match no case and are only destroyed.
								switch (hit.transform.name){
									case "Obstacle_FreezeSky":	
										{
											PlayerPrefs.SetInt(PlayerPrefItems.freeze_sky, PlayerPrefs.GetInt(PlayerPrefItems.freeze_sky)+1);
											buttonMgr.UpdateText();
											break;
										}
									case "Obstacle_FreezeGround":	
										{
											PlayerPrefs.SetInt(PlayerPrefItems.freeze_ground, PlayerPrefs.GetInt(PlayerPrefItems.freeze_ground)+1);
											buttonMgr.UpdateText();
											break;
										}
									case "Obstacle_DecreaseGravity":
										{
											PlayerPrefs.SetInt(PlayerPrefItems.decrease_gravity, PlayerPrefs.GetInt(PlayerPrefItems.decrease_gravity)+1);
											buttonMgr.UpdateText();
											break;
										}
									case "Obstacle_Cannon":
										{
											PlayerPrefs.SetInt(PlayerPrefItems.cannon, PlayerPrefs.GetInt(PlayerPrefItems.cannon)+1);
											buttonMgr.UpdateText();
											break;
										}
								}
								
								//instantiate energy blast effect
								createdEnergyBlast = Instantiate(energyBlast, hit.transform.position, Quaternion.identity) as GameObject;
								
								//destroy the tapped obstacle
								Destroy (hit.transform.gameObject);	
								// Each destroyed tagged obstacle is counted here, and GameOver
								// scores it at 5 points.
								destroyedObstacleCount++;
								destroyedObstacleCountText.text = destroyedObstacleCount.ToString();
							}
						}
					}
		}				
	}
	
	/// <summary>
	/// Adds to the same counter and label that taps use.
	/// </summary>
	void UpdateDestroyedObstacleCountFromCannonBall(){
		destroyedObstacleCount++;
		destroyedObstacleCountText.text = destroyedObstacleCount.ToString();
	}

	/// <summary>
	/// Requires currentLevel to be at most the last index, which Update checks before calling. It
	/// also moves the stick bottom bound to the row's y.
	/// </summary>
	void SetLevelParameters(){

			totalLevelCount = levelMgr.levelParametersList.Count -1;
			
			currentLevelTime = levelMgr.levelParametersList[currentLevel].LevelTime;
			currentObstacleInstantiateFrequence = levelMgr.levelParametersList[currentLevel].ObstacleInstantiateFrequence;
			currentExplosionForce = levelMgr.levelParametersList[currentLevel].ExplosionForce;
			currentObstacleExplosionCountdownTimer = levelMgr.levelParametersList[currentLevel].ObstacleExplosionCountdownTimer; 
			currentBarrelCreatedAtOnce = levelMgr.levelParametersList[currentLevel].BarrelCreatedAtOnce;
			currentStickBottomBoundYPos = levelMgr.levelParametersList[currentLevel].StickBottomBoundYPos;
			
			SetStickBottomboundYPos(currentStickBottomBoundYPos);
		
	}
	
	void SetStickBottomboundYPos(float pos){
		stickBottomBound.transform.localPosition = new Vector3 (stickBottomBound.transform.localPosition.x, pos, 0);
	}

	/// <summary>
	/// Received by SendMessage from GameOver, this stops level advancement and spawning.
	/// </summary>
	void GameOver(){
		isGameOver = true;
		isObstacleManagerActive = false;
	}
}
