/*
 * Copies the "Wood Stick" object's rotation, sets a downward velocity of explosionForce, and
 * destroys itself after half a second.
 */
using UnityEngine;

public class ExplosionSelfDestroyer : MonoBehaviour {

	public float explosionForce;
	private GameObject stick;
	private float currentTime = 0;
	// Use this for initialization
	void Start () {
		stick = GameObject.Find("Wood Stick");
		gameObject.transform.eulerAngles = 
			stick.transform.eulerAngles;
		gameObject.GetComponent<Rigidbody2D>().velocity = 
			new Vector2(0,-explosionForce);
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		if(currentTime>=0.5f){
			Destroy(this.gameObject);
		}
	}
}
