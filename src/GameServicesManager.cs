using UnityEngine;

/// <summary>
/// Signs in to the games service and posts to its leaderboard. It keeps the InitializerManager it
/// sits on across scene loads, since every scene after the menu finds that object by name.
/// </summary>
public class GameServicesManager : MonoBehaviour {

	public string leaderboardId = "best_score";
	// -1 until the games service answers the sign-in, then 1 when connected or 0 when it failed.
	[HideInInspector]public int isInitializationComplete = -1;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	void Start () {
		GamesService.SignIn (OnSignInAnswered);
	}

	void OnSignInAnswered (bool isConnected) {
		isInitializationComplete = isConnected ? 1 : 0;
	}

	public void SubmitScoreToLeaderboard (string id, long score) {
		GamesService.SubmitScore (id, score);
	}

	public void ShowLeaderboardWithId (string id) {
		GamesService.ShowLeaderboard (id);
	}
}
