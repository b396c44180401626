// Plain stand-ins for the four ad networks, ad services that are not rebuilt: only the members
// called. Each shown ad, message and recorded resolution prints a line naming the network.
using System;

namespace ChartboostSDK {
	public enum CBMediation { AdMob }
	public enum CBLocation { Default }

	public static class Chartboost {
		public static void setAutoCacheAds (bool autoCacheAds) {}
		public static void setMediation (CBMediation mediation, string version) {}
		/// <summary>
		/// cacheInterstitial does nothing in this stub, unlike Chartboost, which fetches an ad to
		/// cache; showInterstitial here only prints a line.
		/// </summary>
		public static void cacheInterstitial (CBLocation location) {}
		public static void showInterstitial (CBLocation location) => Console.WriteLine ("Chartboost: interstitial at " + location);
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready;
		/// <summary>
		/// Initialize makes an ad ready at once in this stub, while Unity Ads loads ads in the
		/// background after initializing.
		/// </summary>
		public static void Initialize (string gameId) => ready = true;
		public static bool isReady () => ready;
		public static void Show () {
			ready = false;
			Console.WriteLine ("Unity Ads: video ad");
		}
	}
}

public static class AppLovin {
	static bool preloaded;
	static string listener;
	public static void InitializeSdk () {}
	public static void PreloadInterstitial () => preloaded = true;
	public static void SetUnityAdListener (string gameObjectName) => listener = gameObjectName;
	public static bool HasPreloadedInterstitial () => preloaded;
	public static void ShowInterstitial () {
		preloaded = false;
		Console.WriteLine ("AppLovin: interstitial, callbacks to " + listener);
	}
}

public class SA_Singleton<T> where T : new() {
	public static T instance { get; } = new T ();
}

public class AndroidAdMobController {
	string interstitialUnitId;
	public Action OnInterstitialLoaded;
	public Action OnInterstitialOpened;
	public Action<string> OnAdInAppRequest;

	public void Init (string adUnitId) {}
	public void SetInterstisialsUnitID (string adUnitId) => interstitialUnitId = adUnitId;
	public void SetGender (GoogleGender gender) {}
	public void AddKeyword (string keyword) {}
	public void SetBirthday (int year, AndroidMonth month, int day) {}
	public void TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) {}
	public void RecordInAppResolution (GADInAppResolution resolution) => Console.WriteLine ("AdMob: in-app resolution " + resolution);

	public void StartInterstitialAd () {
		LoadInterstitialAd ();
		ShowInterstitialAd ();
	}
	public void LoadInterstitialAd () => OnInterstitialLoaded?.Invoke ();
	public void ShowInterstitialAd () {
		Console.WriteLine ("AdMob: interstitial " + interstitialUnitId);
		OnInterstitialOpened?.Invoke ();
	}
}

public class GoogleMobileAdBanner {}
public enum GoogleGender { Male }
public enum AndroidMonth { MARCH }
public enum GADInAppResolution { RESOLUTION_SUCCESS }

public static class AN_PoupsProxy {
	public static void showMessage (string title, string message) => Console.WriteLine ("Message: " + title + ": " + message);
}
