// The start: does the engine's part. It builds the scenes, loads MainMenu, runs 50 frames a second
// and plays the actions given as arguments, printing after each one what the game shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Play {

	public static void Main (string[] args) {
		Scenes.Register ();
		Engine.LoadLevel ("MainMenu");
		Engine.Frame ();
		Print ("start");
		foreach (string action in args.TakeWhile (a => !Engine.hasQuit)) {
			Act (action);
			Print (action);
		}
	}

	/// <summary>
	/// Object.Method (a button press), wait:S, key:Escape, left:S, right:S, tilt:X, tap:NAME (the first
	/// body whose name starts so), seed:N.
	/// </summary>
	public static void Act (string action) {
		string[] parts = action.Split (':');
		string value = parts.Length > 1 ? parts[1] : "";
		switch (parts[0]) {
		case "wait":
			Engine.Run (Number (value));
			break;
		case "seed":
			UnityEngine.Random.InitState (int.Parse (value));
			break;
		case "key":
			Hold (Enum.Parse<KeyCode> (value), Engine.FrameTime);
			Engine.Frame ();
			break;
		case "left":
			Hold (KeyCode.LeftArrow, Number (value));
			break;
		case "right":
			Hold (KeyCode.RightArrow, Number (value));
			break;
		case "tilt":
			Input.acceleration = new Vector3 (Number (value), 0, 0);
			Engine.Frame ();
			break;
		case "tap":
			GameObject target = Engine.Objects.FirstOrDefault (go => go.name.StartsWith (value) && go.GetComponent<Collider2D> () != null);
			if (target == null) {
				Console.WriteLine ("nothing to tap named " + value);
				return;
			}
			Input.Click (Camera.main.WorldToScreenPoint (target.transform.position));
			Engine.Frame ();
			break;
		default:
			string[] call = action.Split ('.');
			GameObject receiver = GameObject.Find (call[0]);
			if (receiver == null || call.Length != 2) {
				Console.WriteLine ("no active object for " + action);
				return;
			}
			receiver.SendMessage (call[1]);
			// A second frame starts the scene that the press may have loaded.
			Engine.Run (2 * Engine.FrameTime);
			break;
		}
	}

	static float Number (string value) {
		return float.Parse (value, CultureInfo.InvariantCulture);
	}

	static void Hold (KeyCode key, float seconds) {
		Input.SetKey (key, true);
		Engine.Run (seconds);
		Input.SetKey (key, false);
	}

	/// <summary>
	/// The scene's objects, bodies where they stand, its active UI, and every Text (hidden ones in
	/// brackets).
	/// </summary>
	static void Print (string action) {
		Console.WriteLine ("== " + action + (Engine.hasQuit ? ": the game quit" : ""));
		var roots = Engine.Objects.Where (go => go.transform.parent == null && go.name != "Canvas");
		Console.WriteLine (Application.loadedLevelName + ": " + string.Join (", ", roots.Select (go => go.GetComponent<Rigidbody2D> () == null ? go.name : go.name + " " + go.transform.position)));
		Console.WriteLine ("  ui: " + string.Join (", ", Engine.Objects.Where (go => go.transform.parent != null).Select (go => go.name)));
		var texts = Engine.Scene.Where (go => go.GetComponent<Text> () != null);
		Console.WriteLine ("  text: " + string.Join (", ", texts.Select (go => string.Format (go.activeInHierarchy ? "{0}=\"{1}\"" : "[{0}=\"{1}\"]", go.name, go.GetComponent<Text> ().text.Replace ("\n", " ")))));
	}
}
