/*
 * Acts as an intermediate scene: it unpauses time, swaps the gameplay banner for a loading one and
 * shows an interstitial, then fills a bar and loads the scene index held in leveltoload.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {

	public UISprite fillbar;
	public static int leveltoload = 0;
	float timer = 4f;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;

		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().removeNativeBanner("GamePlay");

		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			if (admob.Admob.Instance().isInterstitialReady()){
				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().loadInterstitial();
			}
			else{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
			}

			admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (640, 300), admob.AdPosition.TOP_CENTER, 0,
				"YOUR_ADMOB_LOADING_NATIVE_AD_UNIT_ID", "Loading");
		}
	}

	void Update () {

		// Adds 0.005 per frame, so 200 steps take an empty bar to 1 and trigger the load.
		fillbar.fillAmount+=0.005f;

		if (fillbar.fillAmount == 1f) {
			Application.LoadLevel(leveltoload);
		}
	}
}
