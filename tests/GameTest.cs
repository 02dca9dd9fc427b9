using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test runs the game through the host, as a player would, on a first start.
public abstract class GameTest {
	/// <summary>
	/// Deleting every stored preference makes each test a first start, with no sound, sensitivity
	/// or unlocked level stored.
	/// </summary>
	protected GameTest () {
		PlayerPrefs.DeleteAll ();
	}

	protected static void Play (params string[] commands) {
		foreach (string command in commands) {
			Host.Command (command);
		}
	}

	protected static string Scene {
		get { return Engine.scenes[Engine.scene]; }
	}

	protected static bool Active (string name) {
		// GameObject.Find sees only active objects, and a missing object converts to false.
		return GameObject.Find (name);
	}

	// finds inactive objects too
	protected static T Get<T> (string name) where T : Component {
		// First throws when no object has that name, so a misspelt name fails the test here.
		return Engine.objects.First (g => g.name == name).GetComponent<T> ();
	}

	protected static string Text (string name) {
		return Get<Text> (name).text;
	}

	// GamePlay at a chosen level, loaded as level selection loads it, with the ride skipped
	protected static void StartLevel (int levelup) {
		PlayerPrefs.SetInt ("Levelup", levelup);
		Host.Start (3);
		Play ("click Skip");
	}

	// puts each stag in turn in front of the archer and shoots it
	protected static void Hunt (int first, int last) {
		Vector3 archer = Get<Transform> ("Player").position;
		for (int i = first; i <= last; i++) {
			// Each stag is placed 4 units along z from the archer, at whole coordinates: an archer
			// at x 12.7 puts the stag at x 12. The half second lets the arrow arrive before the
			// next stag.
			Play ("place Stag" + i + " " + (int)archer.x + " 0 " + ((int)archer.z + 4), "click Shoot", "wait 0.5");
		}
	}

	// a stag hits once a charge: it steps back and charges again till health is gone
	protected static void Die () {
		Play ("aim on");
		for (int hit = 0; hit < 8; hit++) {
			// Each hit takes 7 of the 50 health, so 8 charges (56) are needed; 7 charges would
			// leave 1.
			Play ("place Stag1 0 0 5", "wait 0.03", "place Stag1 0 0 1", "wait 0.03");
		}
		// Game over opens two seconds after the end, so 2.1 s is enough and 1.9 s is not.
		Play ("wait 2.1");
	}

	protected static string Printed (Action run) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			run ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
