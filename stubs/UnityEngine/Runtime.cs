// Stand-in for the Unity engine's runtime services: application, time, input set by the host,
// PlayerPrefs in memory, a seedable Random, and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum RuntimePlatform { WindowsEditor, Android }

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public static class Application {
		public static string loadedLevelName;

		/// <summary>
		/// The game's target.
		/// </summary>
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		/// <summary>
		/// The scene is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void Quit() {
			Engine.hasQuit = true;
		}
	}

	public static class Time {
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class Input {
		private static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
		private static bool clicked;
		public static Vector3 mousePosition, acceleration;

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return heldBefore.Contains(key) && !held.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && clicked;
		}

		/// <summary>
		/// Only the arrow keys' Horizontal axis, from -1 to 1.
		/// </summary>
		public static float GetAxis(string axisName) {
			if (axisName != "Horizontal") {
				return 0;
			}
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}

		/// <summary>
		/// The host presses or releases a key.
		/// </summary>
		public static void SetKey(KeyCode key, bool down) {
			if (down) {
				held.Add(key);
			}
			else {
				held.Remove(key);
			}
		}

		/// <summary>
		/// The host presses the mouse button at a screen point, for the next frame.
		/// </summary>
		public static void Click(Vector3 screenPoint) {
			mousePosition = screenPoint;
			clicked = true;
		}

		internal static void EndFrame() {
			heldBefore = new HashSet<KeyCode>(held);
			clicked = false;
		}

		internal static void Reset() {
			held.Clear();
			heldBefore.Clear();
			clicked = false;
			acceleration = new Vector3();
		}
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static void InitState(int seed) {
			random = new System.Random(seed);
		}

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
