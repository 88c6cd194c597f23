/*
 * Every half second, finds one object tagged Obstacle and, if there is one, fires a missile prefab
 * at it with a push toward the target.
 */
using UnityEngine;

public class CannonLauncher : MonoBehaviour {

	public GameObject missile;
	private GameObject createdMissile;
	private Vector3 forcePosition;
	private float lastCannonLaunchedTime =0;
	private GameObject currentObstacle;
	private float cannonLaunchFreq = 0.5f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		lastCannonLaunchedTime += Time.deltaTime;
		if(lastCannonLaunchedTime >= cannonLaunchFreq){ // For 0.5 sec once
			// The timer resets to zero instead of subtracting, so time past 0.5 seconds is
			// dropped.
			lastCannonLaunchedTime =0;
			currentObstacle = GameObject.FindGameObjectWithTag("Obstacle");
			if(currentObstacle!=null){
				createdMissile = (GameObject)Instantiate (missile, gameObject.transform.position, Quaternion.identity);
				forcePosition = currentObstacle.transform.position - gameObject.transform.position;
				// The push grows with distance: an obstacle 3 units right and 1 up gives a force
				// of (300, 100).
				createdMissile.GetComponent<Rigidbody2D>().AddForce( new Vector2(forcePosition.x,forcePosition.y)*100);
			}
		}
	}
}
