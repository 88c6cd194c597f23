/*
 * Runs the in-game HUD: four consumable bonuses, the pause toggle, scene loading and switching
 * between the game, pause and score panels. Bonus stocks live in PlayerPrefs. ObstacleManager adds
 * to them when bonus barrels are tapped and then calls UpdateText, while the activation methods
 * here spend them. Each activated bonus sets a flag and restarts its own timer, which Update
 * advances until bonusDuration passes and the effect is undone. ObstacleManager reads
 * isDecreaseGravityActivated and isGamePaused every frame, and this class switches that manager's
 * isObstacleManagerActive to stop or resume spawning.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameScreenButtonManager : MonoBehaviour {

	public ObstacleManager obstacleManager;
	public BalanceController balanceController;
	public GameObject stick, cannonBall;
	public Text freezeStickCountText, freezeObstacleManagerCountText, decreaseGravityCountText, cannonCountText,
	freezeStickCountdownTimerText, freezeObstacleManagerCountdownTimerText, decreaseGravityCountdownTimerText, cannonCoundownTimerText;
	public GameObject pausePanel, gamePanel, scorePanel;
	/// <summary>
	/// Seconds each bonus lasts, chosen once in Start depending on whether the longer duration was
	/// bought.
	/// </summary>
	private float bonusDuration;
	private int isIncreaseBonusDurationPurchased;
	[HideInInspector]public bool isFreezeStickMovementActivated;
	private float freezeStickTimer;
	[HideInInspector]public bool isFreezeObstacleManagerActivated;
	private float freezeObstacleManagerTimer;
	[HideInInspector]public bool isDecreaseGravityActivated;
	private float decreaseGravityTimer;
	[HideInInspector]public bool isCannonActivated;
	private float cannonTimer;
	/// <summary>
	/// Local copies of the stored bonus stocks, refreshed from PlayerPrefs by UpdateText.
	/// </summary>
	private int freezeStickCount, freezeObstacleManagerCount, decreaseGravityCount, cannonCount;
	public bool isGamePaused;
	private AdBuddizInitManager adbuddizMgr;
	private AdmobManager admobMgr;

	/// <summary>
	/// The managers are looked up in Awake so they are available when Start initializes AdMob.
	/// </summary>
	void Awake(){
		adbuddizMgr = GameObject.Find ("InitializerManager").GetComponent<AdBuddizInitManager> ();
		admobMgr = GameObject.Find ("InitializerManager").GetComponent<AdmobManager> ();
	}

	void Start(){		
		admobMgr.InitializeAdmobManager ();
		CheckBonusDuration ();
		UpdateText ();
	}
	// Update is called once per frame
	void Update () {		
		//pause the game
		if (Input.GetKeyUp(KeyCode.Escape) && !scorePanel.activeSelf) {			
			PauseGame ();		
		}
		
		// Time.deltaTime is scaled by Time.timeScale, so bonus timers stand still while paused.
		// The label shows the seconds left rounded to a whole number, so 4.6 shows as 5.
		if (isFreezeObstacleManagerActivated) {			
			freezeObstacleManagerTimer += Time.deltaTime;
			freezeObstacleManagerCountdownTimerText.text = (this.bonusDuration - freezeObstacleManagerTimer).ToString("F0");
		}

		// When the freeze ends, barrel spawning resumes.
		if (freezeObstacleManagerTimer >= this.bonusDuration) {		
			freezeObstacleManagerCountdownTimerText.text = string.Empty;
			freezeObstacleManagerTimer = 0;
			isFreezeObstacleManagerActivated = false;
			obstacleManager.isObstacleManagerActive = true;
		}
		
		
		if (isFreezeStickMovementActivated) {			
			freezeStickTimer += Time.deltaTime;
			freezeStickCountdownTimerText.text = (this.bonusDuration - freezeStickTimer).ToString("F0");
		}
		
		// Ending this freeze makes the stick's rigidbody dynamic again, so physics moves it once
		// more.
		if (freezeStickTimer >= this.bonusDuration) {
			freezeStickCountdownTimerText.text = string.Empty;
			freezeStickTimer = 0;
			isFreezeStickMovementActivated = false;
			stick.GetComponent<Rigidbody2D> ().isKinematic = false;
		}
		
		if (isDecreaseGravityActivated) {			
			decreaseGravityTimer += Time.deltaTime;
			decreaseGravityCountdownTimerText.text = (this.bonusDuration - decreaseGravityTimer).ToString("F0");
		}
		
		// Only the flag is cleared. ObstacleManager sets gravity on each barrel as it spawns, so
		// barrels created during the bonus keep the reduced gravity.
		if (decreaseGravityTimer >= this.bonusDuration) {
			decreaseGravityCountdownTimerText.text = string.Empty;
			decreaseGravityTimer = 0;
			isDecreaseGravityActivated = false;
		}

		if (isCannonActivated) {			
			cannonTimer += Time.deltaTime;
			cannonCoundownTimerText.text = (this.bonusDuration - cannonTimer).ToString("F0");
		}
		
		// The cannon ball object is switched off when its time runs out.
		if (cannonTimer >= this.bonusDuration) {
			cannonCoundownTimerText.text = string.Empty;
			cannonTimer = 0;
			cannonBall.SetActive(false);
			isCannonActivated = false;
		}
	}
	
	/// <summary>
	/// Restores normal time so that leaving the scene from the pause panel does not carry a frozen
	/// timeScale into the next scene. The banner is hidden only when banner is nonzero.
	/// </summary>
	void OnDestroy(){
		Time.timeScale = 1;
		if (admobMgr.banner != 0) {
			admobMgr.HideBanner ();
		}
	}
	
	/// <summary>
	/// Each activation spends one stored charge, saves the new stock and resets the timer, so using
	/// a bonus again while it runs restarts its full duration. With a stock of 0, nothing happens.
	/// </summary>
	public void FreezeObstacleManager(){
		if (freezeObstacleManagerCount > 0) {
			freezeObstacleManagerCount--;
			PlayerPrefs.SetInt (PlayerPrefItems.freeze_sky, freezeObstacleManagerCount);
			UpdateText ();
			isFreezeObstacleManagerActivated = true;
			freezeObstacleManagerTimer = 0;
			obstacleManager.isObstacleManagerActive = false;
		}		 
	}
	
	public void FreezeStickMovement(){
		if (freezeStickCount > 0) {
			freezeStickCount--;
			PlayerPrefs.SetInt (PlayerPrefItems.freeze_ground, freezeStickCount);
			UpdateText ();
			isFreezeStickMovementActivated = true;
			freezeStickTimer = 0;
			// A kinematic body ignores forces and gravity, which holds the stick still.
			stick.GetComponent<Rigidbody2D>().isKinematic = true;
		}		
	}
	
	public void DecreaseGravity(){
		if (decreaseGravityCount > 0) {
			decreaseGravityCount--;
			PlayerPrefs.SetInt (PlayerPrefItems.decrease_gravity, decreaseGravityCount);
			UpdateText ();
			isDecreaseGravityActivated = true;
			decreaseGravityTimer = 0;
		}		
	}

	public void Cannon(){
		if (cannonCount > 0) {
			cannonCount--;
			PlayerPrefs.SetInt (PlayerPrefItems.cannon, cannonCount);
			UpdateText ();
			isCannonActivated = true;
			cannonBall.SetActive(true);
			cannonTimer = 0;
		}
	}
	
	/// <summary>
	/// PlayerPrefs holds the real counts, so they are reloaded here before being shown as labels
	/// such as "x 3".
	/// </summary>
	public void UpdateText(){
		freezeObstacleManagerCount = PlayerPrefs.GetInt(PlayerPrefItems.freeze_sky);
		freezeStickCount = PlayerPrefs.GetInt(PlayerPrefItems.freeze_ground);
		decreaseGravityCount = PlayerPrefs.GetInt(PlayerPrefItems.decrease_gravity);
		cannonCount = PlayerPrefs.GetInt (PlayerPrefItems.cannon);

		freezeObstacleManagerCountText.text = "x " + freezeObstacleManagerCount.ToString ();
		freezeStickCountText.text = "x " + freezeStickCount.ToString ();
		decreaseGravityCountText.text = "x " + decreaseGravityCount.ToString ();
		cannonCountText.text = "x " + cannonCount.ToString ();
	}
	
	/// <summary>
	/// Toggles between paused and running. Pausing shows the banner and pause panel, sets timeScale
	/// to 0 and stops spawning. Resuming undoes this, but keeps spawning off while the freeze-sky
	/// bonus is still running.
	/// </summary>
	public void PauseGame(){
		if (!isGamePaused) {
			admobMgr.ShowBanner();
			ActivatePanel ("Pause");
			isGamePaused = true;
			Time.timeScale = 0;
			obstacleManager.isObstacleManagerActive = false;
			balanceController.isGamePaused = true;
		} else {
			admobMgr.HideBanner();
			ActivatePanel ("Game");
			isGamePaused = false;
			Time.timeScale = 1;
			obstacleManager.isObstacleManagerActive = !isFreezeObstacleManagerActivated;
			balanceController.isGamePaused = false;
		}
	}
	
	/// <summary>
	/// Called from the pause panel: PauseGame sees isGamePaused as true and resumes play.
	/// </summary>
	public void Continue(){
		ActivatePanel ("Game");
		PauseGame ();
	}
	
	public void MainMenu(){
		Application.LoadLevel ("MainMenu");
	}
	
	public void Replay(){		
		Application.LoadLevel ("Game");
	}

	/// <summary>
	/// Leaves exactly one of the three panels active, and any other name changes nothing.
	/// </summary>
	private void ActivatePanel(string panelName){
		switch (panelName) {
		case "Game":
			{
				scorePanel.SetActive(false);
				pausePanel.SetActive(false);
				gamePanel.SetActive(true);				
				break;
			}
		case "Pause":
			{				
				scorePanel.SetActive(false);
				pausePanel.SetActive(true);
				gamePanel.SetActive(false);
				break;
			}
		case "Score":
			{				
				scorePanel.SetActive(true);
				pausePanel.SetActive(false);
				gamePanel.SetActive(false);
				break;
			}
		}
	}

	private void CheckBonusDuration(){
		isIncreaseBonusDurationPurchased = PlayerPrefs.GetInt(PlayerPrefItems.increase_bonus_duration);
		// A stored 1 marks the longer duration as bought. Any other value, including the 0
		// returned when the key is unset, gives the standard duration.
		if (isIncreaseBonusDurationPurchased == 1) {
			bonusDuration = SettingsManager.IncreasedBonusDuration;
		} else {
			bonusDuration =  SettingsManager.BonusDuration;
		}
	}

	/// <summary>
	/// Reached through SendMessage from GameOver. Showing the score panel also disables the Escape
	/// pause.
	/// </summary>
	void GameOver(){
		ActivatePanel ("Score");
	}
}
