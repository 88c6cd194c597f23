// Stand-in for the games service (sign-in and leaderboards), which can't be reached here: the
// sign-in answers after SignInSeconds of game time, and each leaderboard keeps the scores sent to
// it and prints them, best first, when shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GamesService {
	private const float SignInSeconds = 1f;
	private static bool IsSignedIn;
	private static readonly Dictionary<string, List<long>> Leaderboards = new Dictionary<string, List<long>>();

	public static void SignIn(Action<bool> answer) {
		Engine.After(SignInSeconds, () => {
			IsSignedIn = true;
			answer(true);
		});
	}

	public static void SubmitScore(string leaderboardId, long score) {
		Leaderboards.TryAdd(leaderboardId, new List<long>());
		Leaderboards[leaderboardId].Add(score);
	}

	public static void ShowLeaderboard(string leaderboardId) {
		if (!IsSignedIn) {
			Debug.Log("Games service: not signed in");
			return;
		}
		Leaderboards.TryAdd(leaderboardId, new List<long>());
		Debug.Log("Leaderboard " + leaderboardId + ": " + string.Join(", ", Leaderboards[leaderboardId].OrderByDescending(s => s)));
	}
}
