// Stand-in for the Unity engine: the scene and the player loop that sends the scripts their
// messages. The host (the example or a test) calls Frame once a frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class PlayerLoop {
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		/// <summary>
		/// Runs one frame: Awake where not yet sent, Start where not yet sent, trigger enter and
		/// exit for the sphere colliders that began or stopped overlapping, Update, LateUpdate, and
		/// last the Destroys asked for during the frame. Start comes before the triggers, as in the
		/// engine, so a script has set up its colliders before they are tested.
		/// </summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Input.BeginFrame();
			while (true) {
				List<MonoBehaviour> starting = Scripts().FindAll(script => script.started == false && Live(script) == true);
				foreach (MonoBehaviour script in starting) {
					Awake(script);
				}
				starting = starting.FindAll(script => script.awoken == true);
				if (starting.Count == 0) {
					break;
				}
				foreach (MonoBehaviour script in starting) {
					if (script.started == false && Live(script) == true) {
						script.started = true;
						Send(script, "Start", null);
					}
				}
			}
			// Scripts added after this list is taken have not started, so they wait for the next frame.
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts) {
				Awake(script);
			}
			Triggers();
			foreach (MonoBehaviour script in scripts) {
				if (script.started == true && Live(script) == true) {
					Send(script, "Update", null);
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.started == true && Live(script) == true) {
					Send(script, "LateUpdate", null);
				}
			}
			foreach (Object obj in destroyQueue.ToArray()) {
				Remove(obj);
			}
			destroyQueue.Clear();
		}

		/// <summary>
		/// Sends Awake to the scene's active scripts, as the engine does when it loads a scene,
		/// before the first frame. Start still waits for the first frame.
		/// </summary>
		public static void Load () {
			foreach (MonoBehaviour script in Scripts()) {
				Awake(script);
			}
		}

		/// <summary>
		/// Sends OnApplicationQuit to every script in the scene.
		/// </summary>
		public static void Quit () {
			foreach (MonoBehaviour script in Scripts()) {
				Send(script, "OnApplicationQuit", null);
			}
		}

		/// <summary>
		/// Empties the scene and clears input, screen and time, for a fresh start in a test.
		/// </summary>
		public static void Reset () {
			objects.Clear();
			destroyQueue.Clear();
			touching.Clear();
			Input.Reset();
			Screen.Reset();
			Time.deltaTime = 0;
		}

		internal static void Register (GameObject gameObject) {
			objects.Add(gameObject);
		}

		internal static void Destroy (Object obj) {
			if (obj is not null && destroyQueue.Contains(obj) == false) {
				destroyQueue.Add(obj);
			}
		}

		internal static GameObject FindWithTag (string tag) {
			foreach (GameObject gameObject in objects) {
				if (gameObject.tag == tag && InScene(gameObject) == true && gameObject.activeInHierarchy == true) {
					return gameObject;
				}
			}
			return null;
		}

		internal static Object Find (Type type) {
			foreach (GameObject gameObject in objects) {
				if (InScene(gameObject) == true) {
					foreach (Component component in gameObject.components) {
						if (type.IsInstanceOfType(component) == true) {
							return component;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Sends Awake at once to the scripts of a new clone; Awake skips those that are inactive.
		/// </summary>
		internal static void AwakeAll (GameObject root) {
			foreach (Component component in root.components) {
				if (component is MonoBehaviour script) {
					Awake(script);
				}
			}
			foreach (Transform child in root.transform.children.ToArray()) {
				AwakeAll(child.gameObject);
			}
		}

		static void Awake (MonoBehaviour script) {
			if (script.awoken == false && script.destroyed == false && script.gameObject.activeInHierarchy == true && InScene(script.gameObject) == true) {
				script.awoken = true;
				Send(script, "Awake", null);
			}
		}

		static bool InScene (GameObject gameObject) {
			if (gameObject.destroyed == true) {
				return false;
			}
			for (Transform t = gameObject.transform; t is not null; t = t.parent) {
				if (t.gameObject.isPrefab == true) {
					return false;
				}
			}
			return true;
		}

		static bool Live (Component component) {
			return component.destroyed == false && component.gameObject.activeInHierarchy == true && InScene(component.gameObject) == true
				&& (component is not Behaviour behaviour || behaviour.enabled == true);
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray()) {
				if (InScene(gameObject) == true) {
					foreach (Component component in gameObject.components) {
						if (component is MonoBehaviour script) {
							scripts.Add(script);
						}
					}
				}
			}
			return scripts;
		}

		static bool Touching (SphereCollider a) {
			return a.enabled == true && Live(a) == true;
		}

		/// <summary>
		/// Pairs of enabled spheres overlap when their centres are nearer than the sum of their
		/// radii, each times its object's localScale.x. A pair that stops overlapping because one
		/// side was destroyed, hidden or disabled gets no exit.
		/// </summary>
		static void Triggers () {
			List<SphereCollider> colliders = new List<SphereCollider>();
			foreach (GameObject gameObject in objects) {
				foreach (Component component in gameObject.components) {
					if (component is SphereCollider sphere && Touching(sphere) == true) {
						colliders.Add(sphere);
					}
				}
			}
			HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					SphereCollider a = colliders[i];
					SphereCollider b = colliders[j];
					float reach = a.radius * a.transform.localScale.x + b.radius * b.transform.localScale.x;
					if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position + a.center, b.transform.position + b.center) < reach) {
						now.Add(a.id < b.id ? (a, b) : (b, a));
					}
				}
			}
			List<(SphereCollider, SphereCollider)> entered = new List<(SphereCollider, SphereCollider)>();
			foreach ((SphereCollider, SphereCollider) pair in now) {
				if (touching.Contains(pair) == false) {
					entered.Add(pair);
				}
			}
			List<(SphereCollider, SphereCollider)> exited = new List<(SphereCollider, SphereCollider)>();
			foreach ((SphereCollider, SphereCollider) pair in touching) {
				if (now.Contains(pair) == false && Touching(pair.Item1) == true && Touching(pair.Item2) == true) {
					exited.Add(pair);
				}
			}
			touching = now;
			entered.Sort(ByIds);
			exited.Sort(ByIds);
			foreach ((SphereCollider a, SphereCollider b) in entered) {
				SendPair(a, b, "OnTriggerEnter");
			}
			foreach ((SphereCollider a, SphereCollider b) in exited) {
				SendPair(a, b, "OnTriggerExit");
			}
		}

		/// <summary>
		/// Orders pairs by their colliders' ids, so the messages go out in the same order every run.
		/// </summary>
		static int ByIds ((SphereCollider, SphereCollider) p, (SphereCollider, SphereCollider) q) {
			return p.Item1.id != q.Item1.id ? p.Item1.id.CompareTo(q.Item1.id) : p.Item2.id.CompareTo(q.Item2.id);
		}

		static void SendPair (SphereCollider a, SphereCollider b, string message) {
			foreach ((SphereCollider self, SphereCollider other) in new[] { (a, b), (b, a) }) {
				foreach (Component component in self.gameObject.components.ToArray()) {
					if (component is MonoBehaviour script && Live(script) == true && Touching(self) == true && Touching(other) == true) {
						Send(script, message, other);
					}
				}
			}
		}

		/// <summary>
		/// Calls the script's method of that name, whatever its access. An exception thrown in it
		/// goes on to the host.
		/// </summary>
		static void Send (MonoBehaviour script, string message, object argument) {
			Type type = script.GetType();
			if (messages.TryGetValue((type, message), out MethodInfo method) == false) {
				for (Type t = type; t != typeof(MonoBehaviour) && method == null; t = t.BaseType) {
					method = t.GetMethod(message, Methods);
				}
				messages[(type, message)] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { argument });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static void Remove (Object obj) {
			if (obj is GameObject gameObject) {
				foreach (Transform child in gameObject.transform.children.ToArray()) {
					Remove(child.gameObject);
				}
				foreach (Component component in gameObject.components) {
					component.destroyed = true;
				}
				gameObject.transform.Attach(null);
				objects.Remove(gameObject);
			} else if (obj is Component component) {
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}
	}
}
