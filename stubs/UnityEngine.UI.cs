// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): texts, buttons, toggles and sliders that keep
// their values and call their listeners, with no rendering. Only the members that the game, the host and the tests call.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public class UnityEvent {
		List<Action> calls = new List<Action> ();

		public void AddListener (Action call) {
			calls.Add (call);
		}

		public void Invoke () {
			calls.ForEach (call => call ());
		}
	}

	public class UnityEvent<T> {
		List<Action<T>> calls = new List<Action<T>> ();

		public void AddListener (Action<T> call) {
			calls.Add (call);
		}

		public void Invoke (T value) {
			calls.ForEach (call => call (value));
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Selectable : Behaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public UnityEvent onClick = new UnityEvent ();
	}

	// As in Unity, setting a new value calls the listeners.
	public class Toggle : Selectable {
		bool on = true;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool> ();

		public bool isOn {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}

	public class Slider : Selectable {
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();

		public float value {
			get { return current; }
			set {
				if (current != value) {
					current = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}
}
