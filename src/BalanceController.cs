using UnityEngine;

/// <summary>
/// The player's control on the ball: the arrow keys and the device's tilt push it sideways, unless
/// the game is paused.
/// </summary>
public class BalanceController : MonoBehaviour {

	[HideInInspector]public bool isGamePaused;
	private Rigidbody2D ballBody;

	void Start () {
		ballBody = GetComponent<Rigidbody2D> ();
	}

	void Update () {
		if (!isGamePaused) {
			float force = Input.GetAxis ("Horizontal") * SettingsManager.KeyboardControllerForce + Input.acceleration.x * SettingsManager.AccelerometerControllerForce;
			ballBody.AddForce (new Vector2 (force, 0) * Time.deltaTime);
		}
	}
}
