using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game as examples/Play does: MainMenu once the games service has answered, then a menu
/// button.
/// </summary>
static class Run {

	public static void Menu (float storeLoadSeconds = 1) {
		Engine.Reset ();
		AndroidInAppPurchaseManager.instance = new AndroidInAppPurchaseManager { LoadSeconds = storeLoadSeconds };
		UnityEngine.Random.InitState (1);
		Scenes.Register ();
		Engine.LoadLevel ("MainMenu");
		Engine.Run (1.1f);
	}

	public static void Press (string button) {
		Play.Act ("MainMenuManager." + button);
	}

	public static GameObject Find (string name) {
		return Engine.Scene.First (go => go.name == name);
	}

	public static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	public static string Text (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	public static string Output (params string[] actions) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string action in actions) {
			Play.Act (action);
		}
		Console.SetOut (console);
		return output.ToString ();
	}

	/// <summary>
	/// A barrel made from the Game scene's prefab, named and set as ObstacleManager does at level 0.
	/// </summary>
	public static GameObject Barrel (string name, float x, float y) {
		ObstacleManager obstacleMgr = Find ("ObstacleManager").GetComponent<ObstacleManager> ();
		GameObject prefab = name == "Obstacle_FreezeSky" ? obstacleMgr.freezeSkyObstacle : name == "Obstacle_FreezeGround" ? obstacleMgr.freezeGroundObstacle : obstacleMgr.obstacle;
		GameObject barrel = (GameObject)UnityEngine.Object.Instantiate (prefab, new Vector3 (x, y, 0), Quaternion.identity);
		barrel.name = name;
		barrel.GetComponent<ObstacleSelfDestroyer> ().obstacleExplosionCountdownTimer = 3;
		barrel.GetComponent<ObstacleSelfDestroyer> ().explosionForce = 0.5f;
		return barrel;
	}

	/// <summary>
	/// Rolls the ball off the stick's right end until it falls to the stick bound.
	/// </summary>
	public static void ToGameOver () {
		Play.Act ("right:1");
		Play.Act ("wait:3");
	}
}
