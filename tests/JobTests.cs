/*
 * Plays each feature of the game end to end through Host commands, as a player would, and checks
 * scenes, texts, PlayerPrefs and objects after each step. Every test starts from cleared
 * PlayerPrefs, because xUnit builds a new GameTest instance for each test and its constructor
 * clears them. Many tests call Host.Start more than once to cover several paths from one start.
 * Timed events are checked with a pair of waits that bracket them from both sides.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of JOBS.md, in its order.
public class JobTests : GameTest {

	[Fact]
	public void SplashLoadsTheMainMenuAfterItsAds () {
		Host.Start ();
		// The waits of 10.4 and then 0.2 seconds bracket the switch: the scene is still Splash at
		// 10.4 seconds and LiveMainMenu by 10.6.
		Play ("wait 10.4");
		Assert.Equal ("Splash", Scene);
		Play ("wait 0.2");
		Assert.Equal ("LiveMainMenu", Scene);
	}

	[Fact]
	public void MainMenuTurnsSoundOnAndOpensWhatItsButtonsName () {
		// Scene index 1 is the main menu; on a first start the test expects sound 1 and sensivity
		// 5 to be stored under these exact keys.
		Host.Start (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.Equal (5, PlayerPrefs.GetFloat ("sensivity"));
		Assert.True (Get<Toggle> ("Music").isOn);
		Assert.True (Get<UIController> ("UIController").Musix.isPlaying);
		Vector3 camera = Get<Transform> ("Main Camera").position;
		// Printed captures everything the clicks print, and the camera is compared after the whole
		// sequence, which includes a one-second wait.
		string printed = Printed (() => Play ("wait 1", "click Rate", "click More", "click ArcheryGame", "click DogGame", "click setting"));
		Assert.NotEqual (camera, Get<Transform> ("Main Camera").position);
		// Splitting on the store prefix gives one more piece than there are matches, so
		// subtracting one counts them: four of the five clicks open a store page, and setting
		// opens Settings instead.
		Assert.Equal (4, printed.Split ("OpenURL https://play.google.com/store/apps/").Length - 1);
		Assert.True (Active ("Settings"));

		// Escape swaps MainMenu for ExitPanel, No swaps them back, and Yes sets Engine.quit, which
		// ends Host's read loop.
		Play ("key Escape");
		Assert.True (Active ("ExitPanel"));
		Assert.False (Active ("MainMenu"));
		Play ("click No");
		Assert.True (Active ("MainMenu"));
		Assert.False (Active ("ExitPanel"));
		Play ("key Escape", "click Yes");
		Assert.True (Engine.quit);

		// A new start is needed here because Yes left Engine.quit set, and Host.Start clears it.
		Host.Start (1);
		Play ("click Play");
		Assert.Equal ("LevelSelection", Scene);
	}

	[Fact]
	public void MusicAndSoundTogglesStoreSoundAndPauseOrPlayTheMusic () {
		Host.Start (1);
		AudioSource music = Get<UIController> ("UIController").Musix;
		Play ("toggle Music");
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.False (music.isPlaying);
		Play ("toggle Music");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.True (music.isPlaying);
		Play ("toggle Sound");
		Assert.False (music.isPlaying);
		Play ("toggle Sound");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void SettingsSliderShowsAndStoresTheSensitivity () {
		Host.Start (1);
		// The slider must show the stored 5 when the panel opens, and sliding writes 8 to
		// PlayerPrefs before OK is clicked.
		Play ("click setting");
		Assert.Equal (5, Get<Slider> ("Sensitivity").value);
		Play ("slide Sensitivity 8");
		Assert.Equal (8, PlayerPrefs.GetFloat ("sensivity"));
		Play ("click OK");
		Assert.False (Active ("Settings"));
	}

	[Fact]
	public void LevelSelectionStoresTheChosenLevelAndItsObjective () {
		Host.Start (2);
		// On a first start button 1 is not interactable, so clicking it does nothing: the
		// objective stays blank and Next stays in LevelSelection.
		Play ("click 1", "click Next");
		Assert.Equal ("", Text ("Objective"));
		Assert.Equal ("LevelSelection", Scene);
		Play ("click 0");
		Assert.Equal ("Hunt 5 Stags to complete", Text ("Objective"));
		Play ("click Next");
		Assert.Equal ("GamePlay", Scene);
		// Levelup holds the number of the chosen button and Objective holds the text shown, which
		// GamePlay later reads.
		Assert.Equal (0, PlayerPrefs.GetInt ("Levelup"));
		Assert.Equal ("Hunt 5 Stags to complete", PlayerPrefs.GetString ("Objective"));

		Host.Start (2);
		Play ("click Back");
		Assert.Equal ("Splash", Scene);
	}

	[Fact]
	public void GameplayStartsTheChosenLevelAtItsPoint () {
		// Levelup 3 is the fourth level: Level4 is active, the horse starts on Point4, and the
		// target is 7.
		PlayerPrefs.SetInt ("Levelup", 3);
		Host.Start (3);
		Assert.True (Active ("Level4"));
		Assert.False (Active ("Level1"));
		Assert.Equal (Get<Transform> ("Point4").position, Get<Transform> ("horse").position);
		Assert.Equal ("7", Text ("Target"));
		Assert.Equal ("50", Text ("Health"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));

		// ChangeLevel blanks the Objective text until ObjectiveText is called; the 7 it then shows
		// matches the target of the stored Levelup 3, not Level5's target of 10.
		Get<GameStart> ("GameStart").ChangeLevel (4);
		Assert.False (Active ("Level4"));
		Assert.True (Active ("Level5"));
		Assert.Equal ("", Text ("Objective"));
		Get<GameManagerS> ("GameManager").ObjectiveText ();
		Assert.Equal ("Hunt 7 Stags to complete", Text ("Objective"));
	}

	[Fact]
	public void IntroRideEndsWithTheArcherOnFoot () {
		// Without Skip the intro ride plays: the horse is 5 to 12 units along z after 3 seconds,
		// the rider gets off by 4.5 seconds, and by 7.5 seconds Hint and AiPlayer are gone and
		// Player, HUD and Timer are active.
		Host.Start (3);
		Assert.False (Active ("Player"));
		Assert.False (Active ("HUD"));
		Play ("wait 3");
		Assert.InRange (Get<Transform> ("horse").position.z, 5, 12);
		Play ("wait 1.5");
		Assert.Equal ("archerHorseGetOff", Get<Animation> ("AiPlayer").playing);
		Assert.True (Active ("Hint"));
		Play ("wait 3");
		Assert.False (Active ("Hint"));
		Assert.False (Active ("AiPlayer"));
		Assert.True (Active ("Player") && Active ("HUD") && Active ("Timer"));

		Host.Start (3);
		// Skip goes straight to the on-foot state and never shows the Hint.
		Play ("click Skip");
		Assert.True (Active ("Player") && Active ("HUD") && Active ("Timer"));
		Assert.False (Active ("Hint"));
	}

	[Fact]
	public void TimeUpOpensTheGameOverMenuTwoSecondsLater () {
		// Level 0 allows 97 seconds, so the first reading is 01:36 followed by two digits;
		// GameOver opens between 1.9 and 2.1 seconds after Time's UP.
		StartLevel (0);
		Assert.Matches (@"^01:36:\d\d$", Text ("Timer"));
		Play ("wait 97.1");
		Assert.Equal ("Time's UP", Text ("Timer"));
		Assert.False (Active ("HUD"));
		Play ("wait 1.9");
		Assert.False (Active ("GameOver"));
		Play ("wait 0.2");
		Assert.True (Active ("GameOver"));
		Assert.True (Get<AudioSource> ("GameManager").isPlaying);
	}

	[Fact]
	public void AnimalsChargeAnAimingArcherAndKillHim () {
		StartLevel (0);
		// Without aim the stag plays no animation; with aim on it runs from z 6 and is between z 2
		// and 5 half a second later.
		Play ("place Stag1 0 0 6", "wait 0.5");
		Assert.Null (Get<Animation> ("Stag1").playing);
		Play ("aim on", "place Stag1 0 0 6", "wait 0.5");
		Assert.Equal ("run", Get<Animation> ("Stag1").playing);
		Assert.InRange (Get<Transform> ("Stag1").position.z, 2, 5);
		// One horn attack takes health from 50 to 43, and because a stag hits once a charge, the
		// next second costs nothing.
		Play ("wait 1");
		Assert.Equal ("hornAttack1", Get<Animation> ("Stag1").playing);
		Assert.Equal ("43", Text ("Health"));
		Play ("wait 1");
		Assert.Equal ("43", Text ("Health"));
		// the archer walks away: the stag walks on
		Play ("place Stag1 0 0 30", "wait 0.5");
		Assert.True (Get<Transform> ("Stag1").position.z < 30);
		// Blood clones are counted in Engine.objects, which includes inactive objects.
		Die ();
		Assert.Equal ("0", Text ("Health"));
		Assert.Equal (4, Engine.objects.Count (g => g.name == "Blood(Clone)"));
		Assert.True (Active ("GameOver"));
	}

	[Fact]
	public void AnArrowHuntsTheStagItReachesWithTheCameraBehindIt () {
		StartLevel (0);
		// Shooting a stag 5 units ahead turns on the ActionCamera, which targets the arrow; one
		// second later the stag is hunted, the camera is off again and it sits at the Quiver's
		// position.
		Play ("place Stag1 0 0 5", "click Shoot");
		Assert.True (Active ("ActionCamera"));
		Assert.Same (GameObject.FindWithTag ("arrow").transform, Get<CameraScript> ("ActionCamera").target);
		Play ("wait 1");
		Assert.Equal ("1", Text ("Hunted"));
		Assert.False (Active ("Stag1"));
		Assert.False (Active ("ActionCamera"));
		Assert.Equal (Get<Transform> ("Quiver").position, Get<Transform> ("ActionCamera").position);

		// Turning the player to yaw 180 shoots away from Stag2 at z 5, so Hunted stays at 1.
		Play ("place Stag2 0 0 5", "place Player 0 0 0 180", "click Shoot", "wait 2");
		Assert.Equal ("1", Text ("Hunted"));
		Assert.True (Active ("Stag2"));
	}

	[Fact]
	public void HuntingTheTargetUnlocksTheNextLevelAndOpensLevelUp () {
		StartLevel (0);
		// Hunt places each stag 4 units ahead of the archer, so five shots meet level 0's target
		// of 5; LevelUp opens about 3 seconds after the HUD closes.
		Hunt (1, 5);
		Assert.Equal ("5", Text ("Hunted"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.False (Active ("HUD"));
		Assert.False (Active ("LevelUp"));
		Play ("wait 3");
		Assert.True (Active ("LevelUp"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt () {
		StartLevel (0);
		// Pause sets timeScale to 0, so a wait leaves the Timer text unchanged; Resume sets it
		// back to 1 and the text moves again.
		Play ("click Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Active ("HUD"));
		Assert.False (Get<AS_ActionCamera> ("AS_ActionCamera").enabled);
		Assert.True (Active ("PauseMenu"));
		string shown = Text ("Timer");
		Play ("wait 1");
		Assert.Equal (shown, Text ("Timer"));

		Play ("click Resume", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Active ("HUD"));
		Assert.True (Get<AS_ActionCamera> ("AS_ActionCamera").enabled);
		Assert.False (Active ("PauseMenu"));
		Assert.NotEqual (shown, Text ("Timer"));

		// Retry reloads GamePlay with its intro, which the Hint shows, while Main goes to Splash.
		Play ("click Pause", "click Retry");
		Assert.Equal ("GamePlay", Scene);
		Assert.True (Active ("Hint"));
		Play ("click Skip", "click Pause", "click Main");
		Assert.Equal ("Splash", Scene);
	}

	[Fact]
	public void GameOverAndLevelUpMenusLeadWhereTheirButtonsSay () {
		// Each menu button leaves the level, so every check needs its own StartLevel or Retry.
		StartLevel (0);
		Die ();
		Play ("click Retry");
		Assert.True (Active ("Hint"));
		Play ("click Skip");
		Die ();
		Play ("click Main");
		Assert.Equal ("Splash", Scene);

		StartLevel (0);
		Hunt (1, 5);
		Play ("wait 3", "click Next");
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Levelup"));
		Assert.Equal (1, Time.timeScale);

		// Levelup 8 is the last level, with a target of 13, so its Next leads to LiveMainMenu,
		// while at level 0 Next stores Levelup 1 and goes to LevelSelection.
		StartLevel (8);
		Hunt (1, 13);
		Play ("wait 3", "click Next");
		Assert.Equal ("LiveMainMenu", Scene);

		StartLevel (0);
		Hunt (1, 5);
		Play ("wait 3", "click Retrys");
		Assert.Equal ("GamePlay", Scene);
		Assert.True (Active ("Hint"));
		Play ("click Skip");
		Hunt (1, 5);
		Play ("wait 3", "click Main");
		Assert.Equal ("Splash", Scene);
	}

	[Fact]
	public void EscapeInALevelGoesToTheMainMenuUnlessAMenuIsOpen () {
		StartLevel (0);
		// Escape is ignored while PauseMenu is open, but during play it loads LiveMainMenu.
		Play ("click Pause", "key Escape");
		Assert.Equal ("GamePlay", Scene);
		Assert.True (Active ("PauseMenu"));
		Play ("click Resume", "key Escape");
		Assert.Equal ("LiveMainMenu", Scene);
	}

	[Fact]
	public void TheJetLoopsItsWaypointsWithSoundAsSet () {
		Host.Start (3);
		Transform jet = Get<Transform> ("Plane");
		float last = 100, back = 100;
		// 280 samples at 0.1 seconds cover 28 seconds; back is tracked only after the jet has come
		// within 3 units of JetPoint3, so both passing shows that it loops back to JetPoint1.
		for (int i = 0; i < 280; i++) {
			Play ("wait 0.1");
			last = System.Math.Min (last, Vector3.Distance (jet.position, Get<Transform> ("JetPoint3").position));
			if (last < 3) {
				back = System.Math.Min (back, Vector3.Distance (jet.position, Get<Transform> ("JetPoint1").position));
			}
		}
		Assert.True (last < 3 && back < 3);
		Assert.True (jet.GetComponent<AudioSource> ().enabled);
		// Clearing sound takes effect within the next tenth of a second, without a restart.
		PlayerPrefs.SetInt ("sound", 0);
		Play ("wait 0.1");
		Assert.False (jet.GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void WalkingIntoTheHuntZoneEnablesTheSwitchButton () {
		StartLevel (0);
		Assert.False (Get<Button> ("Switch").enabled);
		// The test expects the placed player to be at height 0 a tenth of a second later, with
		// Switch enabled.
		Play ("place Player 20 5 10", "wait 0.1");
		Assert.Equal (0, Get<Transform> ("Player").position.y);
		Assert.True (Get<Button> ("Switch").enabled);
	}

	[Fact]
	public void HorseTapSoundPlaysSixSecondsWhenSoundIsOn () {
		Host.Start (3);
		AudioSource tap = Get<AudioSource> ("HorseTap");
		Assert.True (tap.isPlaying);
		// The two waits bracket the tap sound's end between 5.9 and 6.1 seconds; when sound 0 is
		// stored before loading, it never starts.
		Play ("wait 5.9");
		Assert.True (tap.isPlaying);
		Play ("wait 0.2");
		Assert.False (tap.isPlaying);

		PlayerPrefs.SetInt ("sound", 0);
		Host.Start (3);
		Assert.False (Get<AudioSource> ("HorseTap").isPlaying);
	}

	[Fact]
	public void TheHintPulsesBetweenItsAlphas () {
		Host.Start (3);
		CanvasGroup hint = Get<CanvasGroup> ("Hint");
		float low = 1, high = 0;
		// 60 samples at 0.034 seconds cover about 2 seconds, and the lowest and highest alpha seen
		// must equal 0.3 and 0.9 to three decimal places.
		for (int i = 0; i < 60; i++) {
			Play ("wait 0.034");
			low = System.Math.Min (low, hint.alpha);
			high = System.Math.Max (high, hint.alpha);
		}
		Assert.Equal (0.3f, low, 3);
		Assert.Equal (0.9f, high, 3);
	}
}
