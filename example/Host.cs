// The start: does Unity's part and no more. It loads the game's scenes (Scenes.cs), starting in Splash, and takes the
// player's commands, one a line on standard input; logs, opened addresses and quitting print as they happen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

	public static void Start (int scene = 0) {
		Time.timeScale = 1;
		Engine.quit = false;
		Engine.scenes = Scenes.Names;
		Engine.build = Scenes.Build;
		Engine.Load (scene);
	}

	static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception) {
				Console.WriteLine ("cannot do " + line);
			}
		}
	}

	// click NAME, toggle NAME, slide NAME VALUE, key Escape, wait SECONDS, place NAME X Y Z [YAW], aim on|off, show
	public static void Command (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			return;
		}
		GameObject target = word.Length > 1 ? GameObject.Find (word[1]) : null;
		switch (word[0]) {
		case "click":
			Button button = Get<Button> (target, line);
			if (button && button.enabled && button.interactable) {
				button.onClick.Invoke ();
			}
			Engine.Frame ();
			break;
		case "toggle":
			Toggle toggle = Get<Toggle> (target, line);
			if (toggle && toggle.interactable) {
				toggle.isOn = !toggle.isOn;
			}
			Engine.Frame ();
			break;
		case "slide":
			Slider slider = Get<Slider> (target, line);
			if (slider && slider.interactable) {
				slider.value = Number (word[2]);
			}
			Engine.Frame ();
			break;
		case "key":
			Engine.Frame (Enum.Parse<KeyCode> (word[1]));
			break;
		case "wait":
			Engine.Run (Number (word[1]));
			break;
		case "place":
			// the stand-in for the joystick and the character controller, which are not rebuilt
			target.transform.position = new Vector3 (Number (word[2]), Number (word[3]), Number (word[4]));
			if (word.Length > 5) {
				target.transform.rotation = Quaternion.Euler (0, Number (word[5]), 0);
			}
			break;
		case "aim":
			// the stand-in for the third-person controller's aim, which is not rebuilt
			GameObject.FindWithTag ("PlayerState").GetComponent<SwitchPlayerState> ().IsOnAim = word[1] == "on";
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	static T Get<T> (GameObject target, string line) where T : Component {
		T found = target ? target.GetComponent<T> () : null;
		if (!found) {
			Console.WriteLine ("nothing active to " + line);
		}
		return found;
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	public static void Show () {
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
		foreach (Component c in Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<Component> ())) {
			if (c is Text text) {
				Console.WriteLine ("text " + c.name + ": " + text.text);
			} else if (c is Button button) {
				Console.WriteLine ("button " + c.name + (button.enabled && button.interactable ? " (open)" : " (shut)"));
			} else if (c is Toggle toggle) {
				Console.WriteLine ("toggle " + c.name + (toggle.isOn ? ": on" : ": off"));
			} else if (c is Slider slider) {
				Console.WriteLine ("slider " + c.name + ": " + slider.value.ToString (CultureInfo.InvariantCulture));
			}
		}
	}
}
