// Stand-in for the Unity engine's objects: scene objects holding components, scripts, transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		private string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Clones a prefab or scene object with its components and their fields, at the position.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here, and its children are not copied; Unity also
			// accepts a component and clones the whole hierarchy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.position = position;
			foreach (Component component in source.components.Skip(1)) {
				copy.components.Add(component.CloneTo(copy));
			}
			Engine.Wake(copy);
			return copy;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			// Anything that is not a GameObject is ignored here, whereas Unity's Destroy removes a
			// component from its object.
			if (obj is GameObject go) {
				Engine.destroyed.Add(go);
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).persistent = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		private bool active = true;
		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject Root {
			get { return transform.parent == null ? this : transform.parent.gameObject.Root; }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the named method on every script of the object.
		/// </summary>
		public void SendMessage(string methodName) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				received |= Engine.Call(script, methodName);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
			}
		}

		public static GameObject Find(string name) {
			return Engine.Objects.FirstOrDefault(go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.Objects.FirstOrDefault(go => go.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}

		internal Component CloneTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
	}

	public class Transform : Component {
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 position {
			// Only the parent's position is added here; in Unity the parent's rotation and scale
			// also shape the world position.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}
}
