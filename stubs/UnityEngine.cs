// Stand-in for Unity's engine core (UnityEngine): objects, components, the frame loop, coroutines and scenes.
// It is not Unity: it holds only the members that the game, the host and the tests call, and runs them as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// Copies only the original's own components, each shallowly, and none of its children,
			// unlike Unity, which copies the whole hierarchy.
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) {
					b.awoken = b.started = false;
				}
				copy.components.Add (clone);
			}
			Engine.Wake ();
			return copy;
		}

		// destroys a GameObject with what it holds
		public static void Destroy (Object o) {
			// Takes effect at once, where Unity waits for the end of the frame. The cast means
			// only a GameObject can be passed, while Unity would remove a lone component.
			foreach (GameObject g in Engine.objects.Where (g => g.Under ((GameObject)o)).ToList ()) {
				g.destroyed = true;
				g.components.ForEach (k => k.destroyed = true);
				Engine.objects.Remove (g);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool Under (GameObject root) {
			for (Transform t = transform; t != null; t = t.parent) {
				if (t.gameObject == root) {
					return true;
				}
			}
			return false;
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Wake ();
		}

		public void SetActiveRecursively (bool state) {
			Engine.objects.Where (g => g.Under (this)).ToList ().ForEach (g => g.activeSelf = state);
			Engine.Wake ();
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add (c);
			Engine.Wake ();
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				received |= Engine.Call (b, methodName, value);
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add (c);
			Engine.Step (c);
			return c;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Position and rotation are world values kept per object: setting parent or moving a
		/// parent does not move its children, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}
	}

	// What Unity's player loop does: the host names the scenes in build order, builds each and runs the frames.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static string[] scenes;
		public static Action<string> build;
		public static int scene;
		public static bool quit;
		internal static int next = -1;
		internal static List<Coroutine> routines = new List<Coroutine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static bool building;

		public static void Load (int index) {
			next = -1;
			objects.ForEach (g => g.destroyed = true);
			objects.Clear ();
			routines.Clear ();
			touching.Clear ();
			scene = index;
			building = true;
			build (scenes[index]);
			building = false;
			Wake ();
			Begin ();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds * 30) && !quit; i++) {
				Frame ();
			}
		}

		public static void Frame (KeyCode key = KeyCode.None) {
			Input.key = key;
			// Every frame lasts a fixed thirtieth of a second times timeScale, unlike Unity's
			// measured frame time.
			Time.deltaTime = Time.timeScale / 30f;
			Begin ();
			Each (b => b.started, "Update");
			Each (b => b.started, "LateUpdate");
			Triggers ();
			foreach (Coroutine c in routines.ToList ()) {
				if (!c.owner.gameObject.activeInHierarchy) {
					routines.Remove (c);
				} else if ((c.wait -= Time.deltaTime) <= 0) {
					Step (c);
				}
			}
			Input.key = KeyCode.None;
			if (next >= 0) {
				Load (next);
			}
		}

		// Start runs once before a script's first Update; a new scene's scripts start as it loads.
		static void Begin () {
			Each (b => !b.started && (b.started = true), "Start");
		}

		internal static void Wake () {
			if (!building) {
				Each (b => !b.awoken && (b.awoken = true), "Awake");
			}
		}

		static void Each (Func<MonoBehaviour, bool> pick, string method) {
			foreach (MonoBehaviour b in objects.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ()) {
				if (b.enabled && b.gameObject.activeInHierarchy && pick (b)) {
					Call (b, method);
				}
			}
		}

		// Calls a script's method of that name, with the value where it takes one; an exception is logged and the frame goes on.
		internal static bool Call (MonoBehaviour b, string method, object value = null) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) {
				return false;
			}
			try {
				object result = m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) {
					b.StartCoroutine (routine);
				}
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
			return true;
		}

		internal static void Step (Coroutine c) {
			try {
				if (c.routine.MoveNext ()) {
					c.wait = (c.routine.Current as WaitForSeconds)?.seconds ?? 0;
					return;
				}
			} catch (Exception e) {
				Debug.LogError (e);
			}
			routines.Remove (c);
		}

		static void Triggers () {
			List<Collider> all = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.enabled).ToList ();
			foreach (Collider a in all) {
				foreach (Collider b in all.Where (b => b != a && (a.isTrigger || b.isTrigger))) {
					bool now = Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius;
					if (now == touching.Contains ((a, b))) {
						continue;
					}
					if (now) {
						touching.Add ((a, b));
					} else {
						touching.Remove ((a, b));
					}
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
						Call (m, now ? "OnTriggerEnter" : "OnTriggerExit", b);
					}
				}
			}
		}
	}
}
