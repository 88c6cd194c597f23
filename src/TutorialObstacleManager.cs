using UnityEngine;

/// <summary>
/// Tutorial spawner. While isObstacleManagerActive is true it drops an obstacle above a random
/// point of the stick at a fixed interval, and a tap on an "Obstacle"-tagged collider removes it.
/// </summary>
public class TutorialObstacleManager : MonoBehaviour {

	public GameObject obstacle;
	public GameObject stick;
	public GameObject energyBlast;

	private float stickStartPos, stickEndPos;
	private Vector3 obstaclePos;
	private float randObstaclePos;
	public bool isObstacleManagerActive = true;
	private float currentObstacleInstantiateFrequence = 4f;
	/// <summary>
	/// Holds elapsed seconds since the last spawn, so the first obstacle appears 4 s after start.
	/// </summary>
	private float lastObstacleInstantiationTime;
	
	private float currentExplosionForce = 1.5f;
	private float currentObstacleExplosionCountdownTimer = 2f;
	
	private GameObject createdObstackle;
	
	public TutorialManager tutorialMgr;
	private bool isDecreaseGravityEnabled;
	private GameObject createdEnergyBlast;

	// Use this for initialization
	void Start () {
		//get the left and start position of the stick
        stickStartPos = Camera.main.WorldToScreenPoint(new Vector3(stick.transform.position.x - (stick.GetComponent<Renderer>().bounds.size.x / 2f), 0, 0)).x; //get left position of the stick
        // Stick edges are screen-space x pixels computed once here, so later stick or screen
        // changes are not picked up.
        stickEndPos = Camera.main.WorldToScreenPoint(new Vector3(stick.transform.position.x + (stick.GetComponent<Renderer>().bounds.size.x / 2f), 0, 0)).x; //get right position of the stick

	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame so each new obstacle gets the current gravity; obstacles already
		// falling keep the scale they spawned with.
		isDecreaseGravityEnabled = tutorialMgr.isDecreaseGravityActivated;
		
		if(isObstacleManagerActive)
		{
			lastObstacleInstantiationTime += Time.deltaTime;
			
			// At most one spawn per frame. Time past the interval is dropped by the reset, so 4.03
			// s accumulated still waits a full 4 s more.
			if(lastObstacleInstantiationTime >= currentObstacleInstantiateFrequence)
			{
				//reset the counter
				lastObstacleInstantiationTime = 0;
				
				//create an obstacle and set it's random instantiate position
				randObstaclePos = Random.Range(stickStartPos, stickEndPos);
				// y = Screen.height is the top edge; z = 1 puts the point one unit in front of the
				// camera.
				obstaclePos = Camera.main.ScreenToWorldPoint(new Vector3(randObstaclePos, Screen.height, 1));
				// The prefab needs Rigidbody2D and ObstacleSelfDestroyer, or the GetComponent
				// calls below return null and throw.
				createdObstackle = (GameObject)Instantiate(obstacle, obstaclePos, Quaternion.identity);
				// The int Range gives 0 to 999 (max excluded), so two obstacles can share a name.
				createdObstackle.name = "Obstacle" + Random.Range(0,1000);
				
				//decrease the obstacle gravity if decrease gravity is enabled, otherwise change the normal gravity
				if(isDecreaseGravityEnabled){
					createdObstackle.GetComponent<Rigidbody2D>().gravityScale = SettingsManager.DecreasedOstacleGravity;
				}
				else{
					createdObstackle.GetComponent<Rigidbody2D>().gravityScale = SettingsManager.NormalOstacleGravity;
				}
			
				//set obstacle self destructible settings
				createdObstackle.GetComponent<ObstacleSelfDestroyer>().obstacleExplosionCountdownTimer = currentObstacleExplosionCountdownTimer;
				createdObstackle.GetComponent<ObstacleSelfDestroyer>().explosionForce = currentExplosionForce;
			}
			
			if(Input.GetMouseButtonDown(0)) 
		    { 
		    	//get the obstacle that the user tap using raycast
	            RaycastHit2D hit;
		        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		        // If the camera looks along z, the 2D direction is zero and only a collider under
		        // the tap point is hit.
		        hit = Physics2D.Raycast(ray.origin, ray.direction);
		
				//check if the tapped object is an obstacle, then instantiate an energy blast effect
		        if (hit.transform != null && hit.transform.tag.Equals("Obstacle"))
		        {
		        	// Created at the obstacle's position before it is destroyed.
		        	createdEnergyBlast = (GameObject)Instantiate(energyBlast, hit.transform.position, Quaternion.identity); //instantiate a blast game object on the obstacle
		            Destroy(hit.transform.gameObject);
		        }
			}
		}
		
	}
}
