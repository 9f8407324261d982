// Stand-ins for the five ad networks' SDKs: admob, Unity Ads, Heyzap, StartApp and AppLovin. They
// reach no network and show no real ad: each ad or banner shown, and each shown banner removed,
// prints one line naming the network. A network has an ad ready only after it was started and an
// ad was loaded; showing uses that ad up.
using System;
using System.Collections.Generic;

public class StandInAdNetwork
{
	string name;
	bool started;
	public bool ready;

	public StandInAdNetwork (string name)
	{
		this.name = name;
	}

	public void Start ()
	{
		started = true;
	}

	public void Load ()
	{
		ready = started;
	}

	public void Show (string what)
	{
		if (ready) {
			ready = false;
			Console.WriteLine (name + ": " + what + " shown");
		}
	}
}

namespace admob
{
	public class AdSize
	{
		public static AdSize Banner = new AdSize (320, 50);
		public int width, height;

		public AdSize (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class AdPosition
	{
		public const int TOP_CENTER = 1, BOTTOM_CENTER = 7;
	}

	public class Admob
	{
		static Admob instance = new Admob ();
		StandInAdNetwork interstitial = new StandInAdNetwork ("admob");
		HashSet<string> banners = new HashSet<string> ();

		public static Admob Instance ()
		{
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId)
		{
			interstitial.Start ();
		}

		public void showBannerRelative (AdSize size, int position, int marginY, string name)
		{
			ShowBanner ("banner " + name);
		}

		public void showNativeBannerRelative (AdSize size, int position, int marginY, string unitId, string name)
		{
			ShowBanner ("native banner " + name);
		}

		public void removeBanner (string name)
		{
			RemoveBanner ("banner " + name);
		}

		public void removeNativeBanner (string name)
		{
			RemoveBanner ("native banner " + name);
		}

		public void loadInterstitial ()
		{
			interstitial.Load ();
		}

		public bool isInterstitialReady ()
		{
			return interstitial.ready;
		}

		public void showInterstitial ()
		{
			interstitial.Show ("interstitial");
		}

		void ShowBanner (string banner)
		{
			banners.Add (banner);
			Console.WriteLine ("admob: " + banner + " shown");
		}

		void RemoveBanner (string banner)
		{
			if (banners.Remove (banner)) {
				Console.WriteLine ("admob: " + banner + " removed");
			}
		}
	}
}

namespace UnityEngine.Advertisements
{
	// Never reloaded by its callers: ready from Initialize on.
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string gameId)
		{
			initialized = true;
		}

		/// <summary>
		/// Unlike the Unity Ads SDK, which reports ready only after it has fetched an ad over the
		/// network, this stub gives true from the moment Initialize has run, and it ignores the
		/// game id.
		/// </summary>
		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			if (initialized) {
				Console.WriteLine ("Unity Ads: ad shown");
			}
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static StandInAdNetwork network = new StandInAdNetwork ("Heyzap");

		public static void Start (string publisherId, int flags)
		{
			network.Start ();
		}
	}

	public static class HZInterstitialAd
	{
		public static void Fetch ()
		{
			HeyzapAds.network.Load ();
		}

		public static bool IsAvailable ()
		{
			return HeyzapAds.network.ready;
		}

		public static void Show ()
		{
			HeyzapAds.network.Show ("interstitial");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		static StandInAdNetwork network = new StandInAdNetwork ("StartApp");

		public static void init ()
		{
			network.Start ();
		}

		public static void loadAd ()
		{
			network.Load ();
		}

		public static void showAd ()
		{
			network.Show ("ad");
		}
	}
}

public static class AppLovin
{
	static StandInAdNetwork network = new StandInAdNetwork ("AppLovin");
	static string sdkKey;

	public static void SetSdkKey (string key)
	{
		sdkKey = key;
	}

	// Starts only once a key is set.
	public static void InitializeSdk ()
	{
		if (sdkKey != null) {
			network.Start ();
		}
	}

	public static void PreloadInterstitial ()
	{
		network.Load ();
	}

	public static bool HasPreloadedInterstitial ()
	{
		return network.ready;
	}

	public static void ShowInterstitial ()
	{
		network.Show ("interstitial");
	}
}
