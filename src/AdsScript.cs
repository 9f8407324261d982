/*
 * Sets up several ad networks when the component starts and exposes public methods that each show
 * one network's fullscreen ad. Start shows a bottom-centred AdMob banner and preloads
 * interstitials; the AdMob, Heyzap, StartApp and AppLovin methods then request a fresh ad right
 * after showing, so the next call has one ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;
using UnityEngine.UI;

public class AdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Initialization runs before the banner and interstitial calls below, which use the same
		// Admob instance.
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");  // banner admob, fullscreen admob

		//Banner Admob
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");

		//Fullscreen Admob
		admob.Admob.Instance().loadInterstitial();

		//UnityADS
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		//HeyZap
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		HZInterstitialAd.Fetch ();

		//Startapp
		StartAppWrapper.init();

		StartAppWrapper.loadAd();

		//AppLovin
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void AdmobInter()
	{
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().loadInterstitial();
	}


	public void Unity()
	{
		// Unlike the others, nothing is fetched again after showing.
		Advertisement.Show ();
	}

	public void Heyzap(){
		HZInterstitialAd.Show ();
		HZInterstitialAd.Fetch ();
	}

	public void StartApp()
	{
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
	}

	public void Applovin()
	{
		AppLovin.ShowInterstitial();
		AppLovin.PreloadInterstitial();
	}
}
