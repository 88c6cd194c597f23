/*
 * Acts as a cannonball that removes itself two seconds after spawning or when it touches an object
 * tagged Obstacle. On a hit it adds one to the saved PlayerPrefs counter matching the obstacle's
 * name, spawns the whiteyBomb prefab where it hit, and destroys both objects. Only on the scene
 * named "Game" does it also refresh the button manager's text and notify the ObstacleManager.
 */
using UnityEngine;

public class CannonCollision : MonoBehaviour {

	public GameObject whiteyBomb;
	public GameScreenButtonManager buttonMgr;
	public TutorialManager tutorialMgr;
	private bool isGameScreen = false;
	private GameObject createdParticle;
	private float currentTime = 0;

	// Use this for initialization
	void Start () {
		// The lookups after a hit depend on isGameScreen, so ButtonManager and ObstacleManager are
		// only needed in this scene.
		if(Application.loadedLevelName.Equals("Game")){
			buttonMgr = GameObject.Find("ButtonManager").GetComponent<GameScreenButtonManager>();
			isGameScreen = true;
		}
	}

	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		// A shot that hits nothing is removed once two seconds have passed.
		if(currentTime>=2f){
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag.Equals("Obstacle")){
			// An obstacle name not listed here changes no counter, but the obstacle is still
			// destroyed below.
			switch(other.name){
			case "Obstacle_FreezeSky":
				PlayerPrefs.SetInt(PlayerPrefItems.freeze_sky, PlayerPrefs.GetInt(PlayerPrefItems.freeze_sky)+1);
				break;
			case "Obstacle_FreezeGround":
				PlayerPrefs.SetInt(PlayerPrefItems.freeze_ground, PlayerPrefs.GetInt(PlayerPrefItems.freeze_ground)+1);
				break;
			case "Obstacle_DecreaseGravity":
				PlayerPrefs.SetInt(PlayerPrefItems.decrease_gravity, PlayerPrefs.GetInt(PlayerPrefItems.decrease_gravity)+1);
				break;
			case "Obstacle_Cannon":
				PlayerPrefs.SetInt(PlayerPrefItems.cannon, PlayerPrefs.GetInt(PlayerPrefItems.cannon)+1);
				break;
			}
			if(isGameScreen){
				buttonMgr.UpdateText();
			}
			createdParticle = (GameObject)Instantiate(whiteyBomb, gameObject.transform.position, Quaternion.identity);
			if(isGameScreen){
				GameObject.Find("ObstacleManager").GetComponent<ObstacleManager>().SendMessage("UpdateDestroyedObstacleCountFromCannonBall");
			}
			Destroy(other.gameObject);
			Destroy(this.gameObject);
		}
	}
}
