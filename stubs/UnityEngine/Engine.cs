// Stand-in for the Unity engine's player loop, which can't run here. The host (examples/Play, the
// tests) registers a builder for each scene, loads one and runs frames; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		public static bool hasQuit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static string levelToLoad;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<float, Action>> answers = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void RegisterScene(string name, Action build) {
			builders[name] = build;
		}

		/// <summary>
		/// Takes a built object out of the scene; Instantiate clones it.
		/// </summary>
		public static GameObject Prefab(GameObject go) {
			scene.Remove(go);
			return go;
		}

		/// <summary>
		/// Every object of the scene, active or not.
		/// </summary>
		public static IReadOnlyList<GameObject> Scene {
			get { return scene; }
		}

		/// <summary>
		/// The objects of the scene that are active, children included.
		/// </summary>
		public static List<GameObject> Objects {
			get { return scene.Where(go => go.activeInHierarchy).ToList(); }
		}

		internal static List<T> Components<T>() {
			return Objects.SelectMany(go => go.components.OfType<T>()).ToList();
		}

		/// <summary>
		/// Delivers a stand-in service's answer after the given seconds of game time, as a device's
		/// callback would arrive.
		/// </summary>
		public static void After(float seconds, Action answer) {
			answers.Add(new KeyValuePair<float, Action>(Time.time + seconds, answer));
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.
		/// </summary>
		public static void LoadLevel(string name) {
			foreach (GameObject go in scene.Where(go => !go.Root.persistent).ToList()) {
				DestroyNow(go);
			}
			Application.loadedLevelName = name;
			builders[name]();
			foreach (GameObject go in Objects) {
				Wake(go);
			}
		}

		/// <summary>
		/// One frame: due answers, Awake for objects activated since, Start before the first Update,
		/// Update, physics, then the frame's Destroy and LoadLevel calls.
		/// </summary>
		public static void Frame() {
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (KeyValuePair<float, Action> answer in answers.Where(a => a.Key <= Time.time).ToList()) {
				answers.Remove(answer);
				answer.Value();
			}
			foreach (GameObject go in Objects) {
				Wake(go);
			}
			foreach (MonoBehaviour script in Components<MonoBehaviour>().Where(s => s.awoken && !s.started && s.gameObject.activeInHierarchy)) {
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in Components<MonoBehaviour>().Where(s => s.started && s.gameObject.activeInHierarchy)) {
				Call(script, "Update");
			}
			Physics2D.Step(Time.deltaTime);
			Input.EndFrame();
			foreach (GameObject go in destroyed.ToList()) {
				DestroyNow(go);
			}
			destroyed.Clear();
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				LoadLevel(name);
			}
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) {
				Frame();
			}
		}

		/// <summary>
		/// Empties the scene and every engine state, for a new run in the same process.
		/// </summary>
		public static void Reset() {
			scene.Clear();
			destroyed.Clear();
			answers.Clear();
			levelToLoad = null;
			hasQuit = false;
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Input.Reset();
		}

		/// <summary>
		/// Calls a script's method by name, public or not, as messages do. As in the engine, an
		/// exception is logged and the frame goes on.
		/// </summary>
		internal static bool Call(Component target, string method, params object[] args) {
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info)) {
				info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, method)] = info;
			}
			if (info == null || info.GetParameters().Length != args.Length) {
				return false;
			}
			try {
				info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e) {
				Debug.Log(e);
			}
			return true;
		}

		/// <summary>
		/// Awake, once, for the scripts of an active object.
		/// </summary>
		internal static void Wake(GameObject go) {
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().Where(s => !s.awoken && go.activeInHierarchy)) {
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		static void DestroyNow(GameObject go) {
			foreach (GameObject child in scene.Where(g => g.transform.parent == go.transform).ToList()) {
				DestroyNow(child);
			}
			if (scene.Remove(go)) {
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().Where(s => s.awoken)) {
					Call(script, "OnDestroy");
				}
			}
		}
	}
}
