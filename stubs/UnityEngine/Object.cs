// Stand-in for the Unity engine: the base object, game objects and components. Written from what
// the game's scripts call; it is not the engine and renders nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Base of everything a scene holds. A destroyed object tests false.
	/// </summary>
	public class Object {
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;

		public string name { get; set; }

		public static implicit operator bool (Object obj) {
			return obj is not null && obj.destroyed == false;
		}

		/// <summary>
		/// Clones the object with its children and components into the scene. Fields of the clone
		/// that pointed into the original's hierarchy point at the clone's counterparts.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			if (original is null) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject clone = Cloner.Clone(original);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			PlayerLoop.AwakeAll(clone);
			return clone;
		}

		/// <summary>
		/// Removes the object, and a game object's children, at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			PlayerLoop.Destroy(obj);
		}

		/// <summary>
		/// The first component of the type in the scene, active or not.
		/// </summary>
		public static Object FindObjectOfType (Type type) {
			return PlayerLoop.Find(type);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return (T)FindObjectOfType(typeof(T));
		}

		public override string ToString () {
			return name + " (" + GetType().Name + ")";
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; }

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			PlayerLoop.Register(this);
		}

		/// <summary>
		/// Stand-in only: keeps this object and its children out of the scene, as a prefab asset is.
		/// </summary>
		public void MarkAsPrefab () {
			isPrefab = true;
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return PlayerLoop.FindWithTag(tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	/// <summary>
	/// Base of every script. The player loop finds its messages (Awake, Start, Update, ...) by name.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;
	}
}
