/*
 * Runs the pause, quit and result flow of a level scene. Start clears the static flags that
 * LevelManager later sets. Each frame, Update handles Escape, stops the tweened pedal, right and
 * left objects while the brake is held, relabels the result screen and shows one interstitial. The
 * public methods are UI button handlers; restart and menu both set LoadingScript.leveltoload
 * before loading scene 12.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class General : MonoBehaviour
{

	public GameObject quitPanel;
	/// <summary>
	/// Set by LevelManager and reset in Start, so a reloaded scene begins unfinished.
	/// </summary>
	public static bool gameOver;
	public static bool levelComplete;
	public Text mainMenuLabel;
	public Text levelcompleteLabel;

	/// <summary>
	/// Stops the result ad from repeating every frame; one flag covers both gameOver and
	/// levelComplete.
	/// </summary>
	bool once;

	public GameObject pedal;
	public GameObject right;
	public GameObject left;

	public GameObject brakeButton;

	public static bool nextlevel;

	// Use this for initialization
	void Start ()
	{
		nextlevel = false;
		gameOver = false;
		levelComplete = false;

		admob.Admob.Instance().removeNativeBanner("Loading");

		// A missing ADSUNLOCK key reads as 0, so the banner shows unless the stored value is
		// exactly 1.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (320, 80), admob.AdPosition.TOP_CENTER, 0,
				"YOUR_ADMOB_GAMEPLAY_NATIVE_AD_UNIT_ID", "GamePlay");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 0f;
			quitPanel.SetActive (true);
		}

		// Looked up by tag every frame until found, which covers objects spawned after Start.
		if (!pedal) {
			pedal = GameObject.FindGameObjectWithTag ("Pedal");
		}

		if (!right) {
			right = GameObject.FindGameObjectWithTag ("Right");
		}

		if (!left) {
			left = GameObject.FindGameObjectWithTag ("Left");
		}

		if (pedal) {
			if (brakeButton.GetComponent<RCC_UIController> ().pressing) {
				pedal.GetComponent<TweenRotation> ().enabled = false;
				right.GetComponent<TweenRotation> ().enabled = false;
				left.GetComponent<TweenRotation> ().enabled = false;
			} else {
				pedal.GetComponent<TweenRotation> ().enabled = true;
				right.GetComponent<TweenRotation> ().enabled = true;
				left.GetComponent<TweenRotation> ().enabled = true;
			}
		}

		// With no saved SOUND key, GetFloat returns 0, which mutes all audio.
		AudioListener.volume = PlayerPrefs.GetFloat ("SOUND");

		if (gameOver) {
			if (Application.loadedLevel == 13) {
				mainMenuLabel.text = "GARAGE";
				levelcompleteLabel.text = "GAMEOVER";
			}
			if (!once) {
				if (admob.Admob.Instance().isInterstitialReady()) {
					admob.Admob.Instance().showInterstitial();
					admob.Admob.Instance().loadInterstitial();
					once = true;
				}
				else{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					once = true;
				}
			}
		}

		if (levelComplete) {
			if (Application.loadedLevel == 13) {
				mainMenuLabel.text = "NEXT LEVEL";
				levelcompleteLabel.text = "LEVEL COMPLETE";
				MenuScript.check = true;
			}

			if (!once) {
				if (admob.Admob.Instance().isInterstitialReady()) {
					admob.Admob.Instance().showInterstitial();
					admob.Admob.Instance().loadInterstitial();
					once = true;
				}
				else{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					once = true;
				}
			}
		} 

	}

	public void PauseGame ()
	{
		// Providers are tried in a fixed order: the first ready one is shown and then preloaded
		// again, and the last branch shows its ad without any readiness check.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
			else if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
				AppLovin.PreloadInterstitial ();
			}
			else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
				Heyzap.HZInterstitialAd.Fetch ();
			}
			else
			{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
			}
		}
	}

	public void RestartGame ()
	{
		// Plays this scene again through the loading scene; levelNumber is kept.
		LoadingScript.leveltoload = Application.loadedLevel;
		Application.LoadLevel (12);
	}
	public void MainMenu ()
	{
		LoadingScript.leveltoload=0;
		Application.LoadLevel (12);
	}
	public void Resume ()
	{
		QuitGameNo ();
	}


	public void QuitGameYes(){
		Application.Quit ();
	}
	
	public void QuitGameNo ()
	{
		// Undoes the Escape freeze; LoadingScript.Start also sets timeScale to 1, so leaving by
		// restart or menu unpauses as well.
		Time.timeScale = 1f;
		quitPanel.SetActive (false);
	}
	
}
