// Stand-in for the games service (sign-in and leaderboards), which can't be reached here: the
// sign-in answers after SignInSeconds of game time, and each leaderboard keeps the scores sent to
// it and prints them, best first, when shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GamesService {
	private const float SignInSeconds = 1f;
	private static bool isSignedIn;
	private static readonly Dictionary<string, List<long>> leaderboards = new Dictionary<string, List<long>>();

	public static void SignIn(Action<bool> answer) {
		Engine.After(SignInSeconds, () => {
			isSignedIn = true;
			answer(true);
		});
	}

	public static void SubmitScore(string leaderboardId, long score) {
		leaderboards.TryAdd(leaderboardId, new List<long>());
		leaderboards[leaderboardId].Add(score);
	}

	public static void ShowLeaderboard(string leaderboardId) {
		if (!isSignedIn) {
			Debug.Log("Games service: not signed in");
			return;
		}
		leaderboards.TryAdd(leaderboardId, new List<long>());
		Debug.Log("Leaderboard " + leaderboardId + ": " + string.Join(", ", leaderboards[leaderboardId].OrderByDescending(s => s)));
	}
}
