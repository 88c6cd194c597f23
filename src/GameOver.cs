/*
 * Detects the end of a run, either when this object sinks to or below the StickBounds object's
 * height or when it collides with an object named StickBounds. Both triggers take the
 * ObstacleManager's level and destroyed-barrel count and send a "GameOver" message. The button
 * manager then shows the score panel, and the obstacle manager stops spawning. On the first Update
 * after that, the score, best score, gold and game-over counter are computed and stored once, and
 * isDisplayingScoresEnded keeps it from running again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {

	public Text currentLevelText, destroyedBarrelsText, scoreText, bestScoreText, goldText, gainedGoldText;
	public ObstacleManager obstacleMgr;
	public LevelManager levelMgr;
	private GameObject stickBounds;
	private bool isGameOver;
	/// <summary>
	/// currentLevel is zero-based, as read from ObstacleManager, so the label shows it plus one.
	/// </summary>
	private int currentLevel, destroyedBarrels, totalTimeScore, totalScore, bestScore;
	private bool isDisplayingScoresEnded;	
	private GameServicesManager gameServiceMgr;
	private AdBuddizInitManager adbuddizInitMgr;
	private int currentGold;
	private int gameOverCount;
	// Use this for initialization
	void Start () {
		gameServiceMgr = GameObject.Find ("InitializerManager").GetComponent<GameServicesManager>();
		adbuddizInitMgr = GameObject.Find ("InitializerManager").GetComponent<AdBuddizInitManager> ();
		stickBounds = GameObject.Find ("StickBounds");
	}
	
	// Update is called once per frame
	void Update () {
		if (!isDisplayingScoresEnded) {	
			if (gameObject.transform.position.y <= stickBounds.transform.position.y && !isGameOver) {		
				currentLevel = obstacleMgr.currentLevel;
				destroyedBarrels = obstacleMgr.destroyedObstacleCount;
				GameObject.Find ("ButtonManager").GetComponent<GameScreenButtonManager> ().SendMessage ("GameOver");
				GameObject.Find ("ObstacleManager").GetComponent<ObstacleManager> ().SendMessage ("GameOver");
				isGameOver = true;
			}

			//if game is over, calculate the scores and post it to in-game leaderboards
			if (isGameOver) {
				// Runs before scoring so the ad check happens once per game over.
				GetGameOverCount ();
				//calculate the total time
				for(int i =0; i<=currentLevel; i++){
					if(i<= obstacleMgr.totalLevelCount){
						totalTimeScore+=  levelMgr.levelParametersList[i].LevelTime * i;
					}
					else{
						totalTimeScore+=  levelMgr.levelParametersList[obstacleMgr.totalLevelCount].LevelTime * i;
					}
				}

				// Each destroyed barrel is worth 5, so 30 time points and 4 barrels give a score
				// of 50.
				totalScore+= totalTimeScore + destroyedBarrels*5;
				
				PostScoresToLeaderboards ();
				CheckForBestScore ();
				currentLevelText.text = (currentLevel + 1).ToString ();
				destroyedBarrelsText.text = destroyedBarrels.ToString ();
				scoreText.text = totalScore.ToString ();
				bestScoreText.text = bestScore.ToString ();
				// Gold earned is the score divided by ten and rounded down, so 50 gives 5. The
				// total shown is read back from PlayerPrefs after the addition.
				AddGold(CalculateGainedGold());
				gainedGoldText.text = CalculateGainedGold().ToString();
				goldText.text = GetCurrentGold().ToString();

				isDisplayingScoresEnded = true;	
			}
			
		}		
	}

	/// <summary>
	/// A second trigger for the same state change as the height check in Update. The isGameOver
	/// check keeps the messages from being sent twice.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){		
		//if the character touches the stickbounds, invoke gameover state		
		if (coll.transform.name.Equals ("StickBounds") && !isGameOver) {	
			isGameOver = true;
			GameObject.Find ("ButtonManager").GetComponent<GameScreenButtonManager> ().SendMessage ("GameOver");
			GameObject.Find ("ObstacleManager").GetComponent<ObstacleManager> ().SendMessage ("GameOver");
			currentLevel = obstacleMgr.currentLevel;
			destroyedBarrels = obstacleMgr.destroyedObstacleCount;
		}
	}

	public void CheckForBestScore(){
		// PlayerPrefs.GetInt returns 0 when nothing is stored, so the first scored run becomes the
		// best. The value is written back every time.
		bestScore = PlayerPrefs.GetInt (PlayerPrefItems.best_score);
		if (bestScore < totalScore) {
			bestScore = totalScore;						
		}
		PlayerPrefs.SetInt (PlayerPrefItems.best_score, bestScore);
	}

	//post scores to respective leaderboards
	public void PostScoresToLeaderboards(){
		// Scores are submitted only after the game services manager reports its initialization as
		// 1.
		if (gameServiceMgr.isInitializationComplete == 1) {
			gameServiceMgr.SubmitScoreToLeaderboard(gameServiceMgr.leaderboardId, totalScore);
		}
	}

	private int CalculateGainedGold(){
		return this.totalScore / 10;
	}

	private void AddGold(int gainedGold){
		currentGold = PlayerPrefs.GetInt(PlayerPrefItems.gold);
		currentGold += gainedGold;
		PlayerPrefs.SetInt(PlayerPrefItems.gold, currentGold);
	}

	private int GetCurrentGold(){
		return PlayerPrefs.GetInt(PlayerPrefItems.gold);
	}

	private void GetGameOverCount(){
		// Counts game overs across sessions. When the count reaches a multiple of
		// SettingsManager.displayAdsAtGameOverCount, an ad is shown and the count goes back to 0.
		// With a setting of 3, every third game over shows one.
		gameOverCount = PlayerPrefs.GetInt("GameOverCount");
		gameOverCount++;
		PlayerPrefs.SetInt ("GameOverCount", gameOverCount);
		if(gameOverCount % SettingsManager.displayAdsAtGameOverCount == 0){
			adbuddizInitMgr.ShowAd();
			PlayerPrefs.SetInt ("GameOverCount", 0);
		}
	}
}
