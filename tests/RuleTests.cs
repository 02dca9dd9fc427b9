/*
 * Checks the rules the job tests rest on: which level buttons open for a stored Level, that
 * finishing an older level unlocks nothing, each level's target, time and start point, and a
 * hippo's bite.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest {

	[Fact]
	public void LevelButtonsOpenOnlyBelowTheUnlockedLevel () {
		foreach (int unlocked in new[] { 0, 2, 9 }) {
			PlayerPrefs.SetInt ("Level", unlocked);
			Host.Start (2);
			int[] open = Enumerable.Range (1, 8).Where (n => Get<Button> (n.ToString ()).interactable).ToArray ();
			// Buttons 1 through Level minus 1 open: none for Level 0, only button 1 for Level 2,
			// and all eight for Level 9; button 0 is open in each case.
			Assert.Equal (Enumerable.Range (1, System.Math.Max (0, unlocked - 1)), open);
			Assert.True (Get<Button> ("0").interactable);
		}
	}

	[Fact]
	public void FinishingAnOlderLevelUnlocksNothing () {
		PlayerPrefs.SetInt ("Level", 5);
		StartLevel (0);
		Hunt (1, 5);
		Assert.Equal ("5", Text ("Hunted"));
		// The stored Level stays at 5, because level 0 is below it.
		Assert.Equal (5, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void EachLevelHasItsTimeTargetAndPoint () {
		int[] targets = { 5, 7, 7, 7, 10, 10, 10, 10, 13 };
		float[] times = { 97, 119, 119, 119, 170, 170, 170, 170, 221 };
		for (int level = 0; level < 9; level++) {
			StartLevel (level);
			Assert.Equal (targets[level].ToString (), Text ("Target"));
			Assert.Equal (times[level], Get<timer> ("Timer").timeLeft, 0.1f);
			Assert.True (Active ("Level" + (level + 1)));
			// The point index is capped at 8, so the ninth level also starts on Point8.
			Assert.Equal (Get<Transform> ("Point" + System.Math.Min (level + 1, 8)).position, Get<Transform> ("Player").position);
		}
	}

	[Fact]
	public void AHippoBitesAndEachHitTakesSevenHealth () {
		StartLevel (0);
		// With aim on, a hippo placed at z 1 bites within 0.03 seconds, taking health from 50 to
		// 43.
		Play ("aim on", "place Hippo 0 0 1", "wait 0.03");
		Assert.Equal ("bite", Get<Animation> ("Hippo").playing);
		Assert.Equal ("43", Text ("Health"));
	}
}
