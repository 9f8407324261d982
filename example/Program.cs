// The example host: it does the engine's part for the scripts in src/ and no more. It registers the
// scene builder, builds scene 0, then runs the commands on standard input, one a line, until the
// input ends or the game quits. README lists the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main ()
	{
		// Floats joined into printed lines follow the thread's culture, so the invariant culture
		// is made the default to keep them as 0.25 on any machine; Number parses input with it
		// explicitly.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// Scene 0 is built before the first line is read, so the first command already finds the
		// menu's objects.
		Start ();
		string line;
		// Engine.quit is tested before reading, so once a frame has called Application.Quit no
		// further line is consumed; a null from ReadLine means standard input has ended.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
		// Only a quit prints a closing line; running out of input ends silently.
		if (Engine.quit) {
			Console.WriteLine ("game quit");
		}
	}

	// A fresh run of the game: scene 0, time running.
	public static void Start ()
	{
		// Quit and the time scale are reset because an earlier run, such as an earlier test, may
		// have quit or paused; PlayerPrefs and the scripts' static fields are left as they are.
		Engine.quit = false;
		Time.timeScale = 1f;
		// The builder must be registered before Load, which calls it directly after clearing the
		// objects.
		Engine.sceneBuilder = BuildScene;
		Engine.Load (0);
	}

	/// <summary>
	/// Engine.Load calls this once the old objects are gone, and each GameObject's constructor adds
	/// it to Engine.objects, so everything made here belongs to the new scene. Level 0 is the menu,
	/// 12 the loading scene, and every other number a play scene with the same set of objects.
	/// </summary>
	public static void BuildScene (int level)
	{
		Console.WriteLine ("scene " + level + " built");
		if (level == 0) {
			new GameObject ().AddComponent<AdsScript> ();
			// Two menu cars, indexes 1 and 2, each with minimum upgrades of 1.
			for (int index = 1; index <= 2; index++) {
				MainMenuCarScript car = new GameObject ().AddComponent<MainMenuCarScript> ();
				car.carIndex = index;
				car.mintUpgradeSpeed = 1f;
				car.minUpgradeHandling = 1f;
				car.minUpgradeBrake = 1f;
			}
		} else if (level == 12) {
			new GameObject ().AddComponent<LoadingScript> ().fillbar = new GameObject ().AddComponent<UISprite> ();
		} else {
			General general = new GameObject ().AddComponent<General> ();
			general.quitPanel = new GameObject ();
			general.quitPanel.SetActive (false);
			general.mainMenuLabel = NewLabel ("MAIN MENU");
			general.levelcompleteLabel = NewLabel ("PAUSED");
			general.brakeButton = new GameObject ();
			general.brakeButton.AddComponent<RCC_UIController> ();
			// Each tagged object carries a tween, so a lookup by tag finds a TweenRotation for
			// each of the three tags.
			foreach (string tag in new[] { "Pedal", "Right", "Left" }) {
				GameObject tweened = new GameObject ();
				tweened.tag = tag;
				tweened.AddComponent<TweenRotation> ();
			}
			LevelManager manager = new GameObject ().AddComponent<LevelManager> ();
			manager.targetLabel = NewLabel ("TARGET");
			manager.targetLabel2 = NewLabel ("TARGET");
			new GameObject ().AddComponent<HR_PlayerHandler> ();
		}
	}

	/// <summary>
	/// Each label gets its own object and starts enabled, as Behaviour.enabled defaults to true.
	/// </summary>
	static Text NewLabel (string text)
	{
		Text label = new GameObject ().AddComponent<Text> ();
		label.text = text;
		return label;
	}

	public static void Command (string line)
	{
		// Runs of spaces yield no empty words, so word[0] is the command and the later words are
		// its arguments; a blank line does nothing.
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			return;
		}
		try {
			switch (word[0]) {
			case "scene":
				// The target scene is stored and the loading scene requested, but the switch
				// happens only at the end of the next frame, so "scene 13" needs a following
				// "frames" command before scene 12 is loaded.
				LoadingScript.leveltoload = int.Parse (word[1]);
				Application.LoadLevel (12);
				return;
			case "level":
				LevelManager.levelNumber = int.Parse (word[1]);
				return;
			case "drive":
				HR_PlayerHandler player = Object.FindObjectOfType<HR_PlayerHandler> ();
				if (!player) {
					Console.WriteLine ("no player in this scene");
					return;
				}
				// Arguments are distance, speed, score and near misses in that order: "drive 5 0 0
				// 0" sets a distance of 5 and zeroes the rest.
				player.distance = Number (word[1]);
				player.speed = Number (word[2]);
				player.score = int.Parse (word[3]);
				player.nearMisses = int.Parse (word[4]);
				return;
			case "brake":
				RCC_UIController brake = Object.FindObjectOfType<RCC_UIController> ();
				if (!brake) {
					Console.WriteLine ("no brake button in this scene");
					return;
				}
				// Any argument other than "on" releases the button.
				brake.pressing = word[1] == "on";
				return;
			case "key":
				// GetKeyDown sees a key added here only during the next frame, since Frame clears
				// the set afterwards.
				Engine.keys.Add (Enum.Parse<KeyCode> (word[1]));
				return;
			case "frames":
				// The loop stops early when a frame sets quit, so the remaining frames are not
				// run.
				for (int frame = int.Parse (word[1]); frame > 0 && !Engine.quit; frame--) {
					Engine.Frame ();
				}
				return;
			case "click":
				Click (word[1]);
				return;
			case "pref":
				// ADSUNLOCK is bought, never typed.
				if (word[1] == "ADSUNLOCK") {
					Console.WriteLine ("ADSUNLOCK is not set here");
				} else {
					// A pref typed here is always stored as a float, so GetInt on the same key
					// reads 0.
					PlayerPrefs.SetFloat (word[1], Number (word[2]));
				}
				return;
			case "show":
				Show ();
				return;
			}
			Console.WriteLine ("unknown command: " + line);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			// A missing argument throws IndexOutOfRangeException, a malformed number
			// FormatException and an unknown key name ArgumentException; each prints this line
			// instead of ending the loop.
			Console.WriteLine ("bad arguments: " + line);
		}
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// Presses a button wired to a public method of a live script.
	static void Click (string target)
	{
		// The target has the form Type.Method, as in "General.PauseGame"; without a dot part[1]
		// throws, and Command reports bad arguments.
		string[] part = target.Split ('.');
		// The type is looked up by full name in the assembly holding Program, and only the first
		// matching component on an active object is used.
		Type type = typeof (Program).Assembly.GetType (part[0]);
		Object script = type == null ? null : Object.FindObjectOfType (type);
		// GetMethod with no binding flags finds only a public method with no parameters; a missing
		// type, script or method each ends in the message below.
		MethodInfo method = script ? type.GetMethod (part[1], Type.EmptyTypes) : null;
		if (method == null) {
			Console.WriteLine ("nothing to click: " + target);
		} else {
			// DoNotWrapExceptions makes an exception from the clicked method surface as itself
			// rather than as a TargetInvocationException.
			method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	/// <summary>
	/// Prints the scene, time and static flags first, then the state of each object, but only for
	/// objects found in the live scene.
	/// </summary>
	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		Console.WriteLine ("gameOver " + General.gameOver + ", levelComplete " + General.levelComplete + ", MenuScript.check " + MenuScript.check);
		General general = Object.FindObjectOfType<General> ();
		if (general) {
			ShowLabel ("mainMenuLabel", general.mainMenuLabel);
			ShowLabel ("levelcompleteLabel", general.levelcompleteLabel);
			Console.WriteLine ("quit panel " + (general.quitPanel.activeSelf ? "shown" : "hidden"));
		}
		LevelManager manager = Object.FindObjectOfType<LevelManager> ();
		if (manager) {
			ShowLabel ("targetLabel", manager.targetLabel);
			ShowLabel ("targetLabel2", manager.targetLabel2);
		}
		// Only tweens on active objects are listed, each by its object's tag.
		foreach (TweenRotation tween in Object.FindObjectsOfType (typeof (TweenRotation))) {
			Console.WriteLine (tween.gameObject.tag + " tween " + (tween.enabled ? "running" : "stopped"));
		}
		LoadingScript loading = Object.FindObjectOfType<LoadingScript> ();
		if (loading) {
			Console.WriteLine ("fill bar " + loading.fillbar.fillAmount);
		}
		foreach (MainMenuCarScript car in Object.FindObjectsOfType (typeof (MainMenuCarScript))) {
			Console.WriteLine ("car " + car.carIndex + ": speed " + car.currentUpgradeSpeed + ", handling " + car.currentUpgradeHandling + ", brake " + car.currentUpgradeBrake);
		}
		Console.WriteLine ("prefs:" + string.Concat (PlayerPrefs.saved.Select (pref => " " + pref.Key + "=" + pref.Value)));
		// Each public static field of LeaderboardManager is read as a bool and named when true, so
		// the line lists the achievements earned so far.
		Console.WriteLine ("achievements:" + string.Concat (typeof (LeaderboardManager).GetFields (BindingFlags.Public | BindingFlags.Static).Where (flag => (bool)flag.GetValue (null)).Select (flag => " " + flag.Name)));
	}

	static void ShowLabel (string name, Text label)
	{
		Console.WriteLine (name + " \"" + label.text + "\" " + (label.enabled ? "shown" : "hidden"));
	}
}
