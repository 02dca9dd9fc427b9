// The game's four scenes, built in code from its real classes: Unity would load them from scene files, which the
// project does not have (engine scenes are not written). Objects, names, tags and links are those the scripts use;
// placeholders carry no art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host gives Names to Engine as the build order and Build as the builder, so a scene's index is
/// its place in Names: LoadScene (2) builds LevelSelection.
/// </summary>
public static class Scenes {
	public static readonly string[] Names = { "Splash", "LiveMainMenu", "LevelSelection", "GamePlay" };
	/// <summary>
	/// Stags to hunt per level, level 1 first. GamePlay makes exactly this many Stag objects in
	/// each level, and LevelSelection writes the same number into that level's objective, so the
	/// two stay in step. For example, index 4 (level 5) gets 10 stags and the text "Hunt 10 Stags
	/// to complete".
	/// </summary>
	static readonly int[] Targets = { 5, 7, 7, 7, 10, 10, 10, 10, 13 };

	/// <summary>
	/// Every scene starts with an Admob object. Splash stops after its controller. The other scenes
	/// get one shared bl_SceneLoader that their builders hand to the scripts. Any name other than
	/// the first three builds GamePlay.
	/// </summary>
	public static void Build (string scene) {
		Obj ("Admob").AddComponent<GoogleMobileAdsDemoScript> ();
		if (scene == "Splash") {
			Obj ("Splash").AddComponent<SplashController> ();
			return;
		}
		bl_SceneLoader loader = Obj ("Loader").AddComponent<bl_SceneLoader> ();
		if (scene == "LiveMainMenu") {
			MainMenu (loader);
		} else if (scene == "LevelSelection") {
			LevelSelection (loader);
		} else {
			GamePlay (loader);
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so whatever this makes belongs
	/// to the scene being built. An object made inactive here, or one with an inactive parent, is
	/// skipped by GameObject.Find and FindWithTag until something shows it.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.parent = parent ? parent.transform : null;
		g.SetActive (active);
		return g;
	}

	static GameObject At (GameObject g, float x, float y, float z) {
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	static Button Btn (string name, GameObject parent, Action click) {
		Button b = Obj (name, parent).AddComponent<Button> ();
		b.onClick.AddListener (click);
		return b;
	}

	static Text Txt (string name, GameObject parent, string text = "") {
		Text t = Obj (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The listener drops the new value, so change runs on every flip in either direction.
	/// </summary>
	static Toggle Tgl (string name, GameObject parent, Action change) {
		Toggle t = Obj (name, parent).AddComponent<Toggle> ();
		t.onValueChanged.AddListener (on => change ());
		return t;
	}

	/// <summary>
	/// Names the points from 1, so Points ("Ride", ...) with three positions gives Ride1, Ride2 and
	/// Ride3 at those positions.
	/// </summary>
	static GameObject[] Points (string name, GameObject parent, params Vector3[] at) {
		return at.Select ((p, i) => At (Obj (name + (i + 1), parent), p.x, p.y, p.z)).ToArray ();
	}

	static void MainMenu (bl_SceneLoader loader) {
		GameObject g = Obj ("UIController");
		UIController ui = g.AddComponent<UIController> ();
		ui.Musix = g.AddComponent<AudioSource> ();
		ui.btnSound = g.AddComponent<AudioSource> ();
		ui.loading = loader;
		ui.MainCamera = Obj ("Main Camera");
		iTweenPath path = Obj ("camerapath").AddComponent<iTweenPath> ();
		path.pathName = "camerapath";
		path.nodes = new[] { new Vector3 (0, 5, -20), new Vector3 (20, 8, 0), new Vector3 (0, 5, 20) };

		GameObject menu = ui.MainMenuHud = Obj ("MainMenu");
		// Each button passes its own name to BtnControl. The foreach variable is fresh on each
		// pass, so the four closures keep four different names.
		foreach (string name in new[] { "Play", "Rate", "More", "setting" }) {
			Btn (name, menu, () => ui.BtnControl (name));
		}
		Btn ("ArcheryGame", menu, ui.ArcheryGame);
		Btn ("DogGame", menu, ui.DogGame);
		ui.Tmusic = Tgl ("Music", menu, ui.ToggleMusic);
		ui.Sounds = Tgl ("Sound", menu, ui.ToggleSound);

		// Settings and ExitPanel start inactive, so their buttons cannot be clicked by name until
		// a script shows the panel.
		GameObject settings = ui.setting_panel = Obj ("Settings", null, "Untagged", false);
		SensivityController sensivity = settings.AddComponent<SensivityController> ();
		sensivity.setting_panel = settings;
		sensivity.sensivity_slider = Obj ("Sensitivity", settings).AddComponent<Slider> ();
		// The slider's new value is dropped too; SliderControll is called on each change.
		sensivity.sensivity_slider.onValueChanged.AddListener (v => sensivity.SliderControll ());
		Btn ("OK", settings, sensivity.BtnOk);

		GameObject exit = ui.ExitPannel = Obj ("ExitPanel", null, "Untagged", false);
		Btn ("Yes", exit, ui.ExitYes);
		Btn ("No", exit, ui.ExitNo);
	}

	/// <summary>
	/// One LevelComplete sits on the LevelSelection object and one more on each level button 1 to
	/// 8. links wires all of them to the same sound, loader, objectives, objective text and Next
	/// button. Button 0, Next and Back go through the first one.
	/// </summary>
	static void LevelSelection (bl_SceneLoader loader) {
		GameObject g = Obj ("LevelSelection");
		AudioSource sound = g.AddComponent<AudioSource> ();
		Button next = Obj ("Next").AddComponent<Button> ();
		next.gameObject.AddComponent<Animator> ().enabled = false;
		Text objective = Txt ("Objective", null);
		// Makes one line per level from Targets: index 0 gives "Hunt 5 Stags to complete".
		string[] objectives = Targets.Select (n => "Hunt " + n + " Stags to complete").ToArray ();
		Func<GameObject, LevelComplete> links = o => {
			LevelComplete l = o.AddComponent<LevelComplete> ();
			l.btnSound = sound;
			l.loading = loader;
			l.LevelsObjectives = objectives;
			l.ObjectiveText = objective;
			l.NextBtnn = next;
			return l;
		};
		LevelComplete selection = links (g);
		Btn ("0", null, () => selection.BtnControl (0));
		for (int level = 1; level < 9; level++) {
			// Takes a copy of the loop counter on each pass. Without it, the closures would all
			// share level and see 9 after the loop.
			int chosen = level;
			// own is declared before the button is made so that the button's click can reach the
			// LevelComplete that links adds to that same button right after.
			LevelComplete own = null;
			own = links (Btn (level.ToString (), null, () => own.BtnControl (chosen)).gameObject);
		}
		next.onClick.AddListener (selection.NextBtn);
		Btn ("Back", null, () => selection.BtnBack ("back"));
	}

	static void GamePlay (bl_SceneLoader loader) {
		Obj ("Terrain").AddComponent<Terrain> ();
		GameObject manager = Obj ("GameManager");
		GameManagerS game = manager.AddComponent<GameManagerS> ();
		manager.AddComponent<AudioSource> ();

		GameStart start = Obj ("GameStart").AddComponent<GameStart> ();
		// Nine level objects, Level1 to Level9, all inactive. Their animals are children, so no
		// animal is found by tag until its level is active.
		start.Levels = new GameObject[9];
		for (int l = 0; l < 9; l++) {
			GameObject level = start.Levels[l] = Obj ("Level" + (l + 1), null, "Untagged", false);
			for (int s = 1; s <= Targets[l]; s++) {
				// Stags stand in a row at z 30 with x = 4s - 30, so Stag1 is at -26 and Stag13 at
				// 22. The Animal tag is what Gun searches for a hit.
				Animal ("Stag" + s, "Animal", level, 4 * s - 30, 30);
			}
			// Only Level1 gets a Hippo. It is tagged Hippo, so Gun's search for the Animal tag
			// skips it.
			if (l == 0) {
				Animal ("Hippo", "Hippo", level, -30, 20);
			}
		}

		GameObject horse = Obj ("horse");
		PlayerAI ride = horse.AddComponent<PlayerAI> ();
		horse.AddComponent<AudioSource> ();
		horse.AddComponent<Animation> ();
		CharacterController horseControl = horse.AddComponent<CharacterController> ();
		ride.stop = 1;
		ride.Points = Points ("Ride", null, new Vector3 (0, 0, 4), new Vector3 (0, 0, 8), new Vector3 (0, 0, 12));
		// AiPlayer and Player both carry the Player tag, and AiPlayer is made first. A tag search
		// that takes the first active match in creation order therefore finds AiPlayer.
		GameObject rider = Obj ("AiPlayer", null, "Player");
		rider.AddComponent<Animation> ();

		GameObject player = Obj ("Player", null, "Player");
		Obj ("Third Person Control (Green)", player);
		// An inactive template: Gun.Shoot clones it and activates only the copy.
		GameObject arrow = Obj ("Arrow", null, "arrow", false);
		GameObject actionCamera = Obj ("ActionCamera", null, "Untagged", false);
		actionCamera.AddComponent<CameraScript> ();
		FollowArrow follow = player.AddComponent<FollowArrow> ();
		follow.Camera = actionCamera;
		follow.FPSCamera = Obj ("FPSCamera");
		follow.quiver = Obj ("Quiver").transform;
		// Two guns on the player, sharing the arrow template and the follow script; ButtonShoot
		// receives both in this order.
		Gun[] guns = { player.AddComponent<Gun> (), player.AddComponent<Gun> () };
		foreach (Gun gun in guns) {
			gun.arrow = arrow;
			gun.followArrow = follow;
		}
		CharacterController playerControl = player.AddComponent<CharacterController> ();
		player.AddComponent<Collider> ();
		PlayerCollision collision = player.AddComponent<PlayerCollision> ();
		Obj ("AS_ActionCamera").AddComponent<AS_ActionCamera> ();
		// Host's aim command finds this object through the PlayerState tag.
		SwitchPlayerState state = Obj ("PlayerState", null, "PlayerState").AddComponent<SwitchPlayerState> ();
		Obj ("HorseControll");
		GameObject timerObject = Obj ("Timer");
		timerObject.AddComponent<timer> ().myTime = timerObject.AddComponent<Text> ();

		GameObject hud = Obj ("HUD");
		ButtonShoot shoot = hud.AddComponent<ButtonShoot> ();
		shoot.archer = player;
		shoot.CurrentGun = guns;
		// The order matters for ButtonShoot: the horse's controller comes first, then the
		// player's.
		shoot.controller = new[] { horseControl, playerControl };
		shoot.Switing = state;
		GameObject hint = Obj ("Hint");
		hint.AddComponent<CanvasGroup> ().alpha = 0.5f;
		hint.AddComponent<AlphaController> ().alphaIncValue = 0.02f;
		// Indices of menus: 0 is the HUD, 1 PauseMenu, 2 GameOver and 3 LevelUp. The buttons below
		// are hung under menus[1] to menus[3] by these indices.
		GameObject[] menus = { hud, Obj ("PauseMenu", null, "Untagged", false), Obj ("GameOver", null, "Untagged", false), Obj ("LevelUp", null, "Untagged", false) };

		GameObject g = Obj ("UIController");
		UIController ui = g.AddComponent<UIController> ();
		ui.Musix = g.AddComponent<AudioSource> ();
		ui.btnSound = g.AddComponent<AudioSource> ();
		ui.GamePlayHud = hud;
		ui.loading = loader;
		// In this scene the music toggle lives on the pause menu, not on the HUD.
		ui.Tmusic = Tgl ("Music", menus[1], ui.ToggleMusic);
		Btn ("Pause", hud, () => ui.BtnControl ("Pause"));
		Btn ("Shoot", hud, () => shoot.BtnControl ("attack"));
		// The Switch button does nothing when clicked and starts disabled, so Host's click skips
		// it until a script enables it.
		collision.btn_switch_player = Btn ("Switch", hud, () => { });
		collision.btn_switch_player.enabled = false;
		Btn ("Skip", hint, () => ui.skipButton ("skip"));
		// Retry and Main appear on more than one panel. The panels start inactive and Find skips
		// inactive objects, so a click by name reaches the copy on the panel that is now shown.
		foreach (string name in new[] { "Resume", "Retry", "Main" }) {
			Btn (name, menus[1], () => ui.BtnControl (name));
		}
		foreach (string name in new[] { "Retry", "Main" }) {
			Btn (name, menus[2], () => ui.BtnControl (name));
		}
		foreach (string name in new[] { "Next", "Main", "Retrys" }) {
			Btn (name, menus[3], () => ui.BtnControl (name));
		}

		// The same player object serves as both the player and the position where blood appears.
		game.player = game.player_position_blood = player;
		game.player_hourse = horse;
		// Eight points, Point1 to Point8, on a diagonal: Point1 at the origin and Point8 at (21,
		// 0, -21).
		game.PlayerPoints = Points ("Point", null, Enumerable.Range (0, 8).Select (i => new Vector3 (3 * i, 0, -3 * i)).ToArray ());
		game.player_health = Txt ("Health", hud);
		game.Enemy_health = Txt ("Hunted", hud, "0");
		game.Total_Enemy = Txt ("Target", hud);
		game.objectiveText = Txt ("Objective", hud);
		// Blood is an inactive template, like Arrow.
		game.blood_prefab = Obj ("Blood", null, "Untagged", false);
		game.Hud = hud;
		game.menues = menus;

		ride.myTransformArcher = rider.transform;
		ride.Player = player;
		ride.AiPlayer = rider;
		ride.GUI = hud;
		ride.Hint = hint;
		ride.Timer = timerObject;

		// A jet tagged EnemyJet at height 40, with three waypoints at the same height.
		GameObject plane = At (Obj ("Plane", null, "EnemyJet"), 0, 40, 0);
		plane.AddComponent<AudioSource> ();
		WayPoints flight = plane.AddComponent<WayPoints> ();
		flight.Stop = 2;
		flight.wayPoints = Points ("JetPoint", null, new Vector3 (60, 40, 0), new Vector3 (60, 40, 60), new Vector3 (0, 40, 60));
		GameObject tap = Obj ("HorseTap");
		tap.AddComponent<AudioSource> ();
		tap.AddComponent<HorseTapSound> ();
		// A trigger of radius 3 at (20, 0, 10). The player's collider keeps the default radius
		// 0.5, so placing the player less than 3.5 from the zone's centre counts as touching.
		Collider zone = At (Obj ("HuntZone"), 20, 0, 10).AddComponent<Collider> ();
		zone.isTrigger = true;
		zone.radius = 3;
	}

	/// <summary>
	/// Each animal gets two patrol points under its level: one 10 ahead on z, and one 10 behind on
	/// z and 2 further along x. For example, Stag1 at (-26, 0, 30) gets Stag1Point1 at (-26, 0, 40)
	/// and Stag1Point2 at (-24, 0, 20).
	/// </summary>
	static void Animal (string name, string tag, GameObject level, float x, float z) {
		GameObject g = At (Obj (name, level, tag), x, 0, z);
		g.AddComponent<Animation> ();
		AI ai = g.AddComponent<AI> ();
		ai.stop = 1;
		ai.Points = Points (name + "Point", level, new Vector3 (x, 0, z + 10), new Vector3 (x + 2, 0, z - 10));
	}
}
