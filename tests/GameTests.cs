/*
 * Tests run the game scripts through the example host's Command, and read the results from what is
 * printed, from static flags and from the objects found in the live scene. Run redirects the
 * console for each batch of commands. Play starts a fresh run, passes through the loading scene
 * and stops after the target scene's first frame. Engine and script state is static and survives
 * from test to test, so every test reaches Program.Start, directly or through Play, and sets any
 * flag it relies on; the test that sets ADSUNLOCK removes it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the scripts through the example's scene builder and frame loop, with its own commands.
/// Ads are observed from what the stand-ins print.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Each call points Console.Out at a new writer and returns only what these commands printed;
	/// the writer is not restored, so later output goes to it until the next call.
	/// </summary>
	static string Run (params string[] commands)
	{
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		foreach (string command in commands) {
			Program.Command (command);
		}
		return printed.ToString ();
	}

	static string[] Lines (string printed)
	{
		// Trimming also strips a trailing \r, so lines compare the same with either line ending.
		return printed.Split ('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
	}

	// A fresh run from the main menu through the loading scene to the scene's first frame.
	static string Play (int scene, int level = 0)
	{
		// Program.Start builds scene 0, and the level number is set before the target scene
		// exists.
		Program.Start ();
		LevelManager.levelNumber = level;
		// One frame of scene 0 runs first, then "scene N" asks for the loading scene, which loads
		// at the end of the next frame.
		string printed = Run ("frames 1", "scene " + scene);
		// The loading scene stays for about 200 frames (see the MainMenu test), so 300 is a bound
		// that keeps a stuck load from hanging the test.
		for (int frame = 0; frame < 300 && Application.loadedLevel != scene; frame++) {
			printed += Run ("frames 1");
		}
		// In this last frame Engine.Frame gives the target scene's new behaviours their Awake,
		// Start and first Update.
		return printed + Run ("frames 1");
	}

	[Fact]
	public void AdsScript_readies_the_networks_and_each_button_shows_its_own_ad ()
	{
		Program.Start ();
		// The banner is expected in the first frame of scene 0; each click's output is trimmed and
		// must be exactly one line.
		Assert.Contains ("admob: banner defaultBanner shown", Run ("frames 1"));
		Assert.Equal ("admob: interstitial shown", Run ("click AdsScript.AdmobInter").Trim ());
		Assert.Equal ("Unity Ads: ad shown", Run ("click AdsScript.Unity").Trim ());
		Assert.Equal ("Heyzap: interstitial shown", Run ("click AdsScript.Heyzap").Trim ());
		// A second click on the same button is expected to show an ad again.
		Assert.Equal ("Heyzap: interstitial shown", Run ("click AdsScript.Heyzap").Trim ());
		Assert.Equal ("StartApp: ad shown", Run ("click AdsScript.StartApp").Trim ());
		Assert.Equal ("AppLovin: interstitial shown", Run ("click AdsScript.Applovin").Trim ());
	}

	[Fact]
	public void General_start_clears_the_run_and_swaps_the_native_banners ()
	{
		// All three flags start true, so the test shows that starting scene 13 clears them.
		General.gameOver = General.levelComplete = General.nextlevel = true;
		string printed = Play (13);
		Assert.False (General.gameOver || General.levelComplete || General.nextlevel);
		Assert.Contains ("admob: native banner Loading removed", printed);
		Assert.Contains ("admob: native banner GamePlay shown", printed);
	}

	[Fact]
	public void With_ADSUNLOCK_1_loading_gameplay_and_pause_show_no_ads ()
	{
		// The pref is set as an int directly, because the pref command refuses ADSUNLOCK and
		// stores only floats.
		PlayerPrefs.SetInt ("ADSUNLOCK", 1);
		try {
			string printed = Play (13) + Run ("click General.PauseGame");
			// Of the lines ending in " shown", only the banner from scene 0's first frame may
			// appear; removal lines end otherwise.
			Assert.Equal (new[] { "admob: banner defaultBanner shown" }, Lines (printed).Where (line => line.EndsWith (" shown")));
		} finally {
			PlayerPrefs.saved.Remove ("ADSUNLOCK");
		}
	}

	[Fact]
	public void Escape_pauses_with_the_quit_panel_and_its_buttons_answer ()
	{
		Play (13);
		General general = Object.FindObjectOfType<General> ();
		// The key counts only in the frame right after it is added.
		Run ("key Escape", "frames 1");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (general.quitPanel.activeSelf);
		foreach (string button in new[] { "QuitGameNo", "Resume" }) {
			// Each button is tried after a fresh Escape pause and must restore a time scale of 1
			// and hide the panel.
			Run ("key Escape", "frames 1", "click General." + button);
			Assert.Equal (1f, Time.timeScale);
			Assert.False (general.quitPanel.activeSelf);
		}
		Run ("click General.QuitGameYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void The_brake_stops_the_tweens_and_the_volume_follows_SOUND ()
	{
		Play (13);
		TweenRotation[] tweens = Object.FindObjectsOfType (typeof (TweenRotation)).Cast<TweenRotation> ().ToArray ();
		// SOUND is stored as a float; one frame with the brake held is expected to stop all three
		// tweens and set the volume to 0.25.
		Run ("brake on", "pref SOUND 0.25", "frames 1");
		Assert.Equal (3, tweens.Count (tween => !tween.enabled));
		Assert.Equal (0.25f, AudioListener.volume);
		Run ("brake off", "frames 1");
		Assert.All (tweens, tween => Assert.True (tween.enabled));
	}

	[Fact]
	public void The_end_of_a_run_sets_the_labels_in_scene_13_with_one_ad ()
	{
		// Level 38 ends as a loss at its distance cap.
		Play (13, 38);
		string printed = Run ("drive 5 0 0 0", "frames 5");
		General general = Object.FindObjectOfType<General> ();
		Assert.True (General.gameOver && !General.levelComplete);
		Assert.Equal ("GARAGE GAMEOVER", general.mainMenuLabel.text + " " + general.levelcompleteLabel.text);
		// Exactly one line is printed over the five frames: one ad for the end of the run.
		Assert.Single (Lines (printed));

		MenuScript.check = false;
		// Level 1's goal is a distance of 5 (see the theory below), so the same drive now
		// completes the level.
		Play (13, 1);
		printed = Run ("drive 5 0 0 0", "frames 5");
		general = Object.FindObjectOfType<General> ();
		Assert.Equal ("NEXT LEVEL LEVEL COMPLETE", general.mainMenuLabel.text + " " + general.levelcompleteLabel.text);
		Assert.True (MenuScript.check);
		Assert.Single (Lines (printed));

		MenuScript.check = false;
		// In scene 14 the same win leaves the labels and MenuScript.check untouched; the label
		// changes happen only in scene 13.
		Play (14, 1);
		Run ("drive 5 0 0 0", "frames 5");
		general = Object.FindObjectOfType<General> ();
		Assert.Equal ("MAIN MENU PAUSED", general.mainMenuLabel.text + " " + general.levelcompleteLabel.text);
		Assert.False (MenuScript.check);
	}

	[Fact]
	public void PauseGame_shows_Unity_Ads_when_ready ()
	{
		Play (13);
		Assert.Equal ("Unity Ads: ad shown", Run ("click General.PauseGame").Trim ());
	}

	[Fact]
	public void MainMenu_goes_through_loading_which_swaps_the_ads_and_opens_scene_0_once_the_bar_fills ()
	{
		Assert.Contains ("admob: banner defaultBanner removed", Play (13));
		// The click requests scene 12. The first frame loads it, and the second runs the loading
		// scene's first frame, where the ads are expected to swap.
		string printed = Run ("click General.MainMenu", "frames 2");
		Assert.Equal (12, Application.loadedLevel);
		Assert.Contains ("admob: native banner GamePlay removed", printed);
		Assert.Contains ("admob: interstitial shown", printed);
		Assert.Contains ("admob: native banner Loading shown", printed);
		// After these frames the bar is not yet full, so scene 12 stays; two more frames load
		// scene 0.
		Run ("frames 198");
		Assert.Equal (12, Application.loadedLevel);
		Run ("frames 2");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void RestartGame_plays_the_same_scene_and_level_again_through_loading ()
	{
		Play (14, 5);
		// Restart also goes through scene 12, then returns to scene 14 with level 5 kept.
		Run ("click General.RestartGame", "frames 1");
		Assert.Equal (12, Application.loadedLevel);
		Run ("frames 201");
		Assert.Equal (14, Application.loadedLevel);
		Assert.Equal (5, LevelManager.levelNumber);
	}

	[Theory]
	[InlineData (1, "drive 4.9 0 0 0", "drive 5 0 0 0", "DISTANCELV2", "ach1")]
	[InlineData (8, "drive 199 0 0 0", "drive 200 0 0 0", "DISTANCELV9", "ach8")]
	[InlineData (9, "drive 399 0 0 0", "drive 400 0 0 0", "DISTANCELV10", "ach9")]
	[InlineData (10, "drive 499 0 0 0", "drive 500 0 0 0", null, "ach10")]
	[InlineData (11, "drive 0 79 0 0", "drive 0 80 0 0", "SPEEDLV2", "ach31")]
	[InlineData (21, "drive 0 0 999 0", "drive 0 0 1000 0", "SCORELV2", "ach21")]
	[InlineData (31, "drive 0 0 0 4", "drive 0 0 0 5", "OVERTAKELV2", "ach11")]
	public void A_level_ends_at_its_goal_and_not_before (int level, string before, string atGoal, string key, string achievement)
	{
		// Each row gives a level, a value just short of its goal, the goal itself, the pref
		// expected at 1 (none for level 10) and the flag set. For row 11, a speed of 79 for two
		// frames leaves the level running, while 80 completes it and sets SPEEDLV2 and ach31.
		Play (13, level);
		Run (before, "frames 2");
		Assert.False (General.levelComplete);
		Run (atGoal, "frames 1");
		Assert.True (General.levelComplete);
		if (key != null) {
			Assert.Equal (1, PlayerPrefs.GetInt (key));
		}
		// The field is read by name through reflection, so each row can name its own flag.
		Assert.True ((bool)typeof (LeaderboardManager).GetField (achievement).GetValue (null));
	}

	[Fact]
	public void A_level_with_no_case_never_ends_and_the_second_label_gives_way_after_3_seconds ()
	{
		// Level 99 has no goal, so even huge values never end it.
		Play (13, 99);
		LevelManager manager = Object.FindObjectOfType<LevelManager> ();
		// Time.deltaTime is 1/60 s, so 170 frames stay under 3 seconds; the 15 more frames pass
		// 180, when the labels are expected to swap.
		Run ("drive 100000 1000 1000000 1000", "frames 170");
		Assert.True (manager.targetLabel2.enabled && !manager.targetLabel.enabled);
		Run ("frames 15");
		Assert.True (manager.targetLabel.enabled && !manager.targetLabel2.enabled);
		Assert.False (General.levelComplete || General.gameOver);
	}

	[Fact]
	public void A_menu_car_takes_its_saved_values_and_the_minimums_where_none_is_saved ()
	{
		Program.Start ();
		// CAR2SPEED is saved as 0 and kept, not replaced by the minimum of 1; car 1 has nothing
		// saved and takes 1 for each value.
		Run ("pref CAR2SPEED 0", "pref CAR2HANDLING 3", "frames 1");
		// Sorting by carIndex makes cars[0] car 1 whatever the find order.
		MainMenuCarScript[] cars = Object.FindObjectsOfType (typeof (MainMenuCarScript)).Cast<MainMenuCarScript> ().OrderBy (car => car.carIndex).ToArray ();
		Assert.Equal (new[] { 1f, 1f, 1f }, new[] { cars[0].currentUpgradeSpeed, cars[0].currentUpgradeHandling, cars[0].currentUpgradeBrake });
		Assert.Equal (new[] { 0f, 3f, 1f }, new[] { cars[1].currentUpgradeSpeed, cars[1].currentUpgradeHandling, cars[1].currentUpgradeBrake });
	}
}
