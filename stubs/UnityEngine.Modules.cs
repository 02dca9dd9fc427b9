// Stand-in for Unity's modules (UnityEngine): time, input, saved settings, application and scenes, terrain, animation,
// audio and colliders. Not Unity: no sound device, no rendering; each keeps the state that the host and the tests read.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode key;

		public static bool GetKeyDown (KeyCode k) {
			return k != KeyCode.None && k == key;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the run, unlike Unity's PlayerPrefs, which are saved
		/// between runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static float GetFloat (string key) {
			return values.TryGetValue (key, out object v) && v is float f ? f : 0;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void SetFloat (string key, float value) {
			values[key] = value;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Application {
		public static int loadedLevel {
			get { return Engine.scene; }
		}

		public static string loadedLevelName {
			get { return Engine.scenes[Engine.scene]; }
		}

		public static void LoadLevel (int index) {
			SceneManagement.SceneManager.LoadScene (index);
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			Engine.quit = true;
		}
	}

	public class Terrain : Behaviour {
		public float height;

		public static Terrain activeTerrain {
			get { return Engine.objects.Find (g => g.activeInHierarchy && g.GetComponent<Terrain> ())?.GetComponent<Terrain> (); }
		}

		/// <summary>
		/// Gives the fixed height for every position, unlike Unity, which samples the terrain's
		/// heightmap.
		/// </summary>
		public float SampleHeight (Vector3 worldPosition) {
			return height;
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationClip : Object {
	}

	public class AnimationState {
		public AnimationClip clip;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		public WrapMode wrapMode;
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		/// <summary>
		/// Any name gives a state, made on first use, unlike Unity, which gives null for a clip the
		/// Animation does not hold.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey (name)) {
					states[name] = new AnimationState { clip = new AnimationClip { name = name } };
				}
				return states[name];
			}
		}

		public void Play (string animation) {
			playing = animation;
		}

		/// <summary>
		/// Switches at once and ignores fadeLength and mode, unlike Unity, which blends over
		/// fadeLength.
		/// </summary>
		public void CrossFade (string animation, float fadeLength, PlayMode mode) {
			playing = animation;
		}

		public bool IsPlaying (string animation) {
			return playing == animation;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void Pause () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			isPlaying = true;
		}
	}

	// A plain sphere: two active colliders, one of them a trigger, touch when their centres are closer than their radii.
	public class Collider : Behaviour {
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class CharacterController : Behaviour {
	}

	public class CanvasGroup : Component {
		public float alpha = 1;
	}

	public class Animator : Behaviour {
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () {
			return new Scene { name = Engine.scenes[Engine.scene], buildIndex = Engine.scene };
		}

		// As in Unity, the load takes effect at the end of the current frame.
		public static void LoadScene (int sceneBuildIndex) {
			Engine.next = sceneBuildIndex;
		}

		public static void LoadScene (string sceneName) {
			LoadScene (Array.IndexOf (Engine.scenes, sceneName));
		}
	}
}
