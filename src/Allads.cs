/*
 * Sets up several ad networks when the component starts, then offers public methods that show an
 * interstitial from one network or try Unity Ads first and fall back to another. Start sets
 * Chartboost caching, AppLovin preloading, Unity Ads, and the AdMob controller singleton with
 * targeting and event handlers. AdMob load and open events toggle a readiness flag. The show
 * methods check readiness first, so an unready network is skipped rather than asked.
 */
using UnityEngine;
using ChartboostSDK;

public class Allads : MonoBehaviour {

	private const string MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	
	/// <summary>
	/// Set true by the AdMob loaded event and set false again when an interstitial opens.
	/// </summary>
	private bool IsInterstisialsAdReady = false;

	   GoogleMobileAdBanner banner1;
	   GoogleMobileAdBanner banner2;
	
	private bool autocache = true;
	
	// Use this for initialization
	void Start () 
	{
		Chartboost.setAutoCacheAds(autocache);
		
		Chartboost.setMediation(CBMediation.AdMob, "1.0");
		
		
		//Method to cache interstitials before precaching them
		Chartboost.cacheInterstitial(CBLocation.Default);
	
		//app lovin
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		// The listener is named by a string that AppLovin's Unity plugin uses as the target
		// GameObject for its callbacks.
		AppLovin.SetUnityAdListener("ApplovinListener");

//unity ads
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		
		// First we Init Banners
		SA_Singleton<AndroidAdMobController>.instance.Init(MY_BANNERS_AD_UNIT_ID);
		// Init Ad Unit For Interstilias Ad
		SA_Singleton<AndroidAdMobController>.instance.Init(MY_INTERSTISIALS_AD_UNIT_ID);
		
		SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(MY_BANNERS_AD_UNIT_ID);
		SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
		
		// set gender.
		SA_Singleton<AndroidAdMobController>.instance.SetGender(GoogleGender.Male);
		
		// Add keywords.
		SA_Singleton<AndroidAdMobController>.instance.AddKeyword("game");
		
		// Set birthday details.
		SA_Singleton<AndroidAdMobController>.instance.SetBirthday(1989, AndroidMonth.MARCH, 18);
		
		// Tag For Child Directed Treatment
		SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(false);

		//Listen to interstitial events
		SA_Singleton<AndroidAdMobController>.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
		// These two handlers keep IsInterstisialsAdReady in step with AdMob's interstitial state.
		SA_Singleton<AndroidAdMobController>.instance.OnInterstitialOpened += OnInterstisialsOpen;
		//For Interatcive ads
		SA_Singleton<AndroidAdMobController>.instance.OnAdInAppRequest += OnInAppRequest;	
	}

	public void ApplovinAd(){
		// Shows only a preloaded interstitial; if none is loaded the call does nothing.
		if(AppLovin.HasPreloadedInterstitial()){
			AppLovin.ShowInterstitial();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void Admobint(){
		// Asks the controller to load and show in one step, with no readiness check here.
		SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd ();
	}
	public void unityAds(){
		if(UnityEngine.Advertisements.Advertisement.isReady()){
			UnityEngine.Advertisements.Advertisement.Show();
		}
	}
	/// <summary>
	/// Unity Ads takes priority, and AdMob is used only when Unity Ads has no ad ready.
	/// </summary>
	public void unityWithAdmob(){
		if(UnityEngine.Advertisements.Advertisement.isReady()){
			UnityEngine.Advertisements.Advertisement.Show();
		}
		else{
			SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd ();
		}
	}
	public void ChartBoostInt(){
		// Uses the same Default location that Start cached.
		Chartboost.showInterstitial(CBLocation.Default);
	}
	/// <summary>
	/// Same fallback as unityWithAdmob but to AppLovin, so if neither network is ready nothing is
	/// shown.
	/// </summary>
	public void unityWithApplovin(){
		if(UnityEngine.Advertisements.Advertisement.isReady()){
			UnityEngine.Advertisements.Advertisement.Show();
		}
		else{
			if(AppLovin.HasPreloadedInterstitial()){
				AppLovin.ShowInterstitial();
			}
		}
	}

	
	private void StartInterstitialAd() {
		SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
	}
	
	private void LoadInterstitialAd() {
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}
	
	private void ShowInterstitialAd() {
		SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
	}
	
	
	
	
	void OnInterstisialsLoaded() {
		IsInterstisialsAdReady = true;
	}
	
	void OnInterstisialsOpen() {
		IsInterstisialsAdReady = false;
	}
	
	
	/// <summary>
	/// Answers an interactive ad's in-app request with a popup and reports success to AdMob,
	/// without running any purchase.
	/// </summary>
	void OnInAppRequest (string productId) {
		AN_PoupsProxy.showMessage("In App Request", "In App Request for product Id: " + productId + " received");
		SA_Singleton<AndroidAdMobController>.instance.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
	}
}
