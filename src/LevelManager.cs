/*
 * Checks the running level's target against live player stats and flags completion for General.
 * Each frame it copies near misses, speed, distance and score from the HR_PlayerHandler. A switch
 * on the static levelNumber then sets the target text. Once the threshold is met, it sets
 * General.levelComplete, stores an unlock key in PlayerPrefs and raises a LeaderboardManager
 * achievement flag. Level numbers 1–10 are distance targets, 11–20 speed, 21–30 score and 31–40
 * close calls, while a second label shows the same target text for the first few seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Found in Start and searched for again in Update while missing, since the player may appear
	/// after this object starts.
	/// </summary>
	public HR_PlayerHandler handler;

	/// <summary>
	/// These four fields hold copies of the player's current stats, refreshed every frame, not the
	/// goals themselves; the goals are the constants inside the switch.
	/// </summary>
	public int targetcloseCalls;
	public float targetspeed;
	public float targetDistance;
	public float targetpoints;

	public Text targetLabel;

	public Text targetLabel2;

	/// <summary>
	/// Seconds that targetLabel2 stays up before swapping to targetLabel; it counts down only while
	/// that label is enabled and is never reset here.
	/// </summary>
	public float timer = 3f;

	/// <summary>
	/// Static, so it survives scene loads and must be set before this scene runs; a value outside
	/// 1–40 matches no case, leaving the label text unchanged and nothing checked.
	/// </summary>
	public static int levelNumber;

	// Use this for initialization
	void Start () {
		handler = FindObjectOfType<HR_PlayerHandler>();

		// Hidden at first so that only targetLabel2 shows during the countdown.
		targetLabel.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (!handler) {
			handler = FindObjectOfType<HR_PlayerHandler>();
		}

		if (targetLabel2.enabled) {
			// With the default 3 seconds and a steady 60 frames per second, the swap happens after
			// about 180 frames; once targetLabel2 is disabled, this block stops running.
			if (timer >= 0) {
				timer -= Time.deltaTime;
			} 
			if (timer <= 0) {
				targetLabel2.enabled = false;
				targetLabel.enabled = true;
			}
		}

		// Copied before the switch assigns targetLabel.text, so on a frame where the text changes,
		// targetLabel2 shows the previous frame's text.
		targetLabel2.text = targetLabel.text;

		// Until the player appears there is no run to copy or check.
		if (!handler) {
			return;
		}

		targetcloseCalls = handler.nearMisses;
		targetspeed = handler.speed;
		targetDistance = handler.distance;
		targetpoints = handler.score;

		// Checks run every frame, so after a target is met the completion flag, PlayerPrefs key
		// and achievement flag are written again on each later frame; nothing here clears them,
		// and General.Start resets levelComplete.
		switch (levelNumber) {
		// Each distance case unlocks the next distance level through its key; for example,
		// reaching 15 on level 3 writes DISTANCELV4. Level 10 writes no key.
		case 1:
			targetLabel.text = "TARGET : Run for 5.00 KMs";
			if (targetDistance >= 5f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV2", 1);
				LeaderboardManager.ach1 = true;
			}
			break;
		case 2:
			targetLabel.text = "TARGET : Run for 10.00 KMs";
			if (targetDistance >= 10f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV3", 1);
				LeaderboardManager.ach2 = true;
			}
			break;
		case 3:
			targetLabel.text = "TARGET : Run for 15.00 KMs";
			if (targetDistance >= 15f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV4", 1);
				LeaderboardManager.ach3 = true;
			}
			break;
		case 4:
			targetLabel.text = "TARGET : Run for 20.00 KMs";
			if (targetDistance >= 20f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV5", 1);
				LeaderboardManager.ach4 = true;
			}
			break;
		case 5:
			targetLabel.text = "TARGET : Run for 30.00 KMs";
			if (targetDistance >= 30f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV6", 1);
				LeaderboardManager.ach5 = true;
			}
			break;
		case 6:
			targetLabel.text = "TARGET : Run for 50.00 KMs";
			if (targetDistance >= 50f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV7", 1);
				LeaderboardManager.ach6 = true;
			}
			break;
		case 7:
			targetLabel.text = "TARGET : Run for 100.00 KMs";
			if (targetDistance >= 100f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV8", 1);
				LeaderboardManager.ach7 = true;
			}
			break;
		case 8:
			targetLabel.text = "TARGET : Run for 200.00 KMs";
			if (targetDistance >= 200f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV9", 1);
				LeaderboardManager.ach8 = true;
			}
			break;
		case 9:
			targetLabel.text = "TARGET : Run for 400.00 KMs";
			if (targetDistance >= 400f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("DISTANCELV10", 1);
				LeaderboardManager.ach9 = true;
			}
			break;
		case 10:
			targetLabel.text = "TARGET : Run for 500.00 KMs";
			if (targetDistance >= 500f) {
				General.levelComplete = true;
				LeaderboardManager.ach10 = true;
			}
			break;
		// Close-call cases 31–37 compare near misses with the count in the condition and unlock
		// the next OVERTAKELV key; case 37 writes OVERTAKELV8.
		case 31:
			targetLabel.text = "TARGET : Achieve 5 Close Calls";
			if (targetcloseCalls >= 5) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV2", 1);
				LeaderboardManager.ach11 = true;
			}
			break;
		case 32:
			targetLabel.text = "TARGET : Achieve 10 Close Calls";
			if (targetcloseCalls >= 10) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV3", 1);
				LeaderboardManager.ach12 = true;
			}
			break;
		case 33:
			targetLabel.text = "TARGET : Achieve 15 Close Calls";
			if (targetcloseCalls >= 15) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV4", 1);
				LeaderboardManager.ach13 = true;
			}
			break;
		case 34:
			targetLabel.text = "TARGET : Achieve 20 Close Calls";
			if (targetcloseCalls >= 20) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV5", 1);
				LeaderboardManager.ach14 = true;
			}
			break;
		case 35:
			targetLabel.text = "TARGET : Achieve 30 Close Calls";
			if (targetcloseCalls >= 30) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV6", 1);
				LeaderboardManager.ach15 = true;
			}
			break;
		case 36:
			targetLabel.text = "TARGET : Achieve 50 Close Calls";
			if (targetcloseCalls >= 50) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV7", 1);
				LeaderboardManager.ach16 = true;
			}
			break;
		case 37:
			targetLabel.text = "TARGET : Achieve 100 Close Calls";
			if (targetcloseCalls >= 100) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV8", 1);
				LeaderboardManager.ach17 = true;
			}
			break;
		// Cases 38–40 add a distance limit: reaching the distance sets gameOver, and reaching the
		// close-call count sets levelComplete. Neither check clears the other, so both flags can
		// be true in the same frame when both are met together.
		case 38:
			targetLabel.text = "TARGET : Achieve 10 Close Calls within 5 KMs";
			if (targetDistance >= 5f) {
				General.gameOver = true;
			}
			if (targetcloseCalls >= 10) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV9", 1);
				LeaderboardManager.ach18 = true;
			}
			break;
		case 39:
			targetLabel.text = "TARGET : Achieve 20 Close Calls within 10 KMs";
			if (targetDistance >= 10f) {
				General.gameOver = true;
			}
			if (targetcloseCalls >= 20) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("OVERTAKELV10", 1);
				LeaderboardManager.ach19 = true;
			}
			break;
		case 40:
			targetLabel.text = "TARGET : Achieve 50 Close Calls within 25 KMs";
			if (targetDistance >= 25f) {
				General.gameOver = true;
			}
			if (targetcloseCalls >= 50) {
				General.levelComplete = true;
				LeaderboardManager.ach20 = true;
			}
			break;
		// Score cases follow the same pattern; for example, level 21 completes at 1000 points and
		// writes SCORELV2. Level 30 writes no key.
		case 21:
			targetLabel.text = "TARGET : Score 1000 Points";
			if (targetpoints >= 1000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV2", 1);
				LeaderboardManager.ach21 = true;
			}
			break;
		case 22:
			targetLabel.text = "TARGET : Score 2000 Points";
			if (targetpoints >= 2000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV3", 1);
				LeaderboardManager.ach22 = true;
			}
			break;
		case 23:
			targetLabel.text = "TARGET : Score 5000 Points";
			if (targetpoints >= 5000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV4", 1);
				LeaderboardManager.ach23 = true;
			}
			break;
		case 24:
			targetLabel.text = "TARGET : Score 8000 Points";
			if (targetpoints >= 8000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV5", 1);
				LeaderboardManager.ach24 = true;
			}
			break;
		case 25:
			targetLabel.text = "TARGET : Score 10000 Points";
			if (targetpoints >= 10000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV6", 1);
				LeaderboardManager.ach25 = true;
			}
			break;
		case 26:
			targetLabel.text = "TARGET : Score 20000 Points";
			if (targetpoints >= 20000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV7", 1);
				LeaderboardManager.ach26 = true;
			}
			break;
		case 27:
			targetLabel.text = "TARGET : Score 50000 Points";
			if (targetpoints >= 50000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV8", 1);
				LeaderboardManager.ach27 = true;
			}
			break;
		case 28:
			targetLabel.text = "TARGET : Score 100000 Points";
			if (targetpoints >= 100000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV9", 1);
				LeaderboardManager.ach28 = true;
			}
			break;
		case 29:
			targetLabel.text = "TARGET : Score 150000 Points";
			if (targetpoints >= 150000f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SCORELV10", 1);
				LeaderboardManager.ach29 = true;
			}
			break;
		case 30:
			targetLabel.text = "TARGET : Score 200000 Points";
			if (targetpoints >= 200000f) {
				General.levelComplete = true;
				LeaderboardManager.ach30 = true;
			}
			break;
		// Speed cases compare handler.speed with the number in the condition and unlock the next
		// SPEEDLV key; level 20 writes LEVEL17.
		case 11:
			targetLabel.text = "TARGET : Reach 40 KM/H";
			if (targetspeed >= 80f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV2", 1);
				LeaderboardManager.ach31 = true;
			}
			break;
		case 12:
			targetLabel.text = "TARGET : Reach 50 KM/H";
			if (targetspeed >= 100f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV3", 1);
				LeaderboardManager.ach32 = true;
			}
			break;
		case 13:
			targetLabel.text = "TARGET : Reach 60 KM/H";
			if (targetspeed >= 120f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV4", 1);
				LeaderboardManager.ach33 = true;
			}
			break;
		case 14:
			targetLabel.text = "TARGET : Reach 65 KM/H";
			if (targetspeed >= 130f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV5", 1);
				LeaderboardManager.ach34 = true;
			}
			break;
		case 15:
			targetLabel.text = "TARGET : Reach 70 KM/H";
			if (targetspeed >= 140f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV6", 1);
				LeaderboardManager.ach35 = true;
			}
			break;
		case 16:
			targetLabel.text = "TARGET : Reach 75 KM/H";
			if (targetspeed >= 150f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV7", 1);
				LeaderboardManager.ach36 = true;
			}
			break;
		case 17:
			targetLabel.text = "TARGET : Reach 80 KM/H";
			if (targetspeed >= 160f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV8", 1);
				LeaderboardManager.ach37 = true;
			}
			break;
		case 18:
			targetLabel.text = "TARGET : Reach 85 KM/H";
			if (targetspeed >= 170f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV9", 1);
				LeaderboardManager.ach38 = true;
			}
			break;
		case 19:
			targetLabel.text = "TARGET : Reach 90 KM/H";
			if (targetspeed >= 180f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("SPEEDLV10", 1);
				LeaderboardManager.ach39 = true;
			}
			break;
		case 20:
			targetLabel.text = "TARGET : Reach 100 KM/H";
			if (targetspeed >= 200f) {
				General.levelComplete = true;
				PlayerPrefs.SetInt ("LEVEL17", 1);
				LeaderboardManager.ach40 = true;
			}
			break;
		}


	}
}
