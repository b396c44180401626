using System;
using System.IO;
using Xunit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using MadLevelManager;

// PlayerPrefs, the ad networks, PopWindows.AdshowUnity and Time are static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	/// <summary>
	/// The part of the store link that RateUs, NowRate and Rate are each checked to open.
	/// </summary>
	const string StorePage = "details?id=com.examplegames.robot.bike";

	static StringWriter output = new StringWriter ();

	static JobTests () {
		Console.SetOut (output);
	}

	// What the stand-ins print while the job runs.
	static string Output (Action job) {
		// The builder is cleared rather than a new writer made, so Console keeps writing to the
		// same one.
		output.GetStringBuilder ().Clear ();
		job ();
		return output.ToString ();
	}

	// Level 2 (index 0) with bike 1 and a score of 300, after a frame of one second.
	static (LevelManger manager, PopWindows windows) Level () {
		Time.unscaledDeltaTime = 1;
		// Selects players[1] as the bike that LevelManger activates and places.
		PlayerPrefs.SetInt ("SelectedCarIndex", 1);
		PlayerPrefs.SetInt ("PlayerScore", 300);
		// The argument "0" picks Levels[0] and Positions[0], as the placement test checks.
		var level = Scenes.Level ("Level 2", "0");
		// One frame of one second takes the timer from 120 to 119, the "1:59" that tests expect
		// once the timers are stopped.
		Scenes.Frame (level.manager);
		return level;
	}

	// The menu's Allads, started after Unity Ads and AppLovin had nothing ready.
	static Allads Ads () {
		Advertisement.Show ();
		AppLovin.ShowInterstitial ();
		return Scenes.Menu ().AlladsObj;
	}

	[Fact]
	public void PlayShowsAdMobThenLoadsLevelSelect () {
		MainMenu menu = Scenes.Menu ();
		Assert.Contains ("AdMob: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", Output (menu.Play));
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void StoreButtonsOpenTheirPages () {
		MainMenu menu = Scenes.Menu ();
		Assert.Contains ("developer?id=Example+Games", Output (menu.MoreGames));
		Assert.Contains (StorePage, Output (menu.RateUs));
	}

	[Fact]
	public void SettingsSaveControlsAndClose () {
		MainMenu menu = Scenes.Menu ();
		// CloseSettings comes right after Touch, so its expected "Touch" is the value the previous
		// step saved.
		foreach (var (button, controls) in new (Action, string)[] { (menu.Steering, "Steer"), (menu.Tilt, "Tilt"), (menu.Touch, "Touch"), (menu.CloseSettings, "Touch") }) {
			menu.Settings ();
			Assert.True (menu.settings.activeSelf);
			button ();
			Assert.False (menu.settings.activeSelf);
			Assert.Equal (controls, PlayerPrefs.GetString ("Controls"));
		}
	}

	[Fact]
	public void VolumeTriggerTurnsSoundOffThenOn () {
		MainMenu menu = Scenes.Menu ();
		menu.VolumeTrigger ();
		Assert.Equal (0, AudioListener.volume);
		menu.VolumeTrigger ();
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void ExitPromptQuitsOrHides () {
		MainMenu menu = Scenes.Menu ();
		Assert.Contains ("quitting", Output (menu.ExitBtn));
		Assert.Contains ("quitting", Output (menu.YesExitBtn));
		menu.exit.SetActive (true);
		menu.NoExitBtn ();
		Assert.False (menu.exit.activeSelf);
	}

	[Fact]
	public void RatePromptRatesOrGoesOnToExit () {
		MainMenu menu = Scenes.Menu ();
		// The rate panel starts inactive from Scenes.Menu, so each button here is tried with it
		// shown by hand.
		menu.rate.SetActive (true);
		Assert.Contains (StorePage, Output (menu.NowRate));
		Assert.False (menu.rate.activeSelf);
		menu.rate.SetActive (true);
		menu.LaterRate ();
		Assert.False (menu.rate.activeSelf);
		Assert.True (menu.exit.activeSelf);
	}

	[Fact]
	public void AlladsStartSetsUpTheNetworks () {
		AndroidAdMobController admob = SA_Singleton<AndroidAdMobController>.instance;
		// The AdMob controller is a singleton that keeps handlers from earlier tests, so they are
		// cleared to prove Allads Start attaches them.
		admob.OnInterstitialLoaded = admob.OnInterstitialOpened = null;
		Ads ();
		Assert.True (Advertisement.isReady () && AppLovin.HasPreloadedInterstitial ());
		Assert.True (admob.OnInterstitialLoaded != null && admob.OnInterstitialOpened != null);
	}

	[Fact]
	public void EachNetworkShowsOnlyWhatItHasReady () {
		Allads ads = Ads ();
		Assert.Contains ("AdMob: interstitial", Output (ads.Admobint));
		Assert.Contains ("Chartboost: interstitial", Output (ads.ChartBoostInt));
		Assert.Contains ("AppLovin: interstitial, callbacks to ApplovinListener", Output (ads.ApplovinAd));
		Assert.Contains ("Unity Ads", Output (ads.unityAds));
		// The shows above used up the ready ad and the preloaded interstitial and nothing loads
		// them again, so repeating both calls prints nothing.
		Assert.Equal ("", Output (ads.ApplovinAd) + Output (ads.unityAds));
	}

	[Fact]
	public void FallbacksPickTheNextReadyNetwork () {
		Allads ads = Ads ();
		// The first call uses the Unity Ads video readied by Allads Start; the second, with Unity
		// Ads no longer ready, must print an AdMob line.
		Assert.Contains ("Unity Ads", Output (ads.unityWithAdmob));
		Assert.Contains ("AdMob", Output (ads.unityWithAdmob));
		// Readied again by hand, since the calls above used it.
		Advertisement.Initialize ("game");
		Assert.Contains ("Unity Ads", Output (ads.unityWithApplovin));
		Assert.Contains ("AppLovin", Output (ads.unityWithApplovin));
		// With Unity Ads and AppLovin both used up, this fallback prints nothing at all.
		Assert.Equal ("", Output (ads.unityWithApplovin));
	}

	[Fact]
	public void InAppRequestShowsMessageAndRecordsSuccess () {
		SA_Singleton<AndroidAdMobController>.instance.OnAdInAppRequest = null;
		Ads ();
		// Calls the handler Allads attached, as AdMob would on an in-app request for "coins".
		string output = Output (() => SA_Singleton<AndroidAdMobController>.instance.OnAdInAppRequest ("coins"));
		Assert.Contains ("In App Request for product Id: coins received", output);
		Assert.Contains ("RESOLUTION_SUCCESS", output);
	}

	[Fact]
	public void LevelMangerPlacesTheSelectedBikeAndLevelAndTheCameraFollows () {
		var (manager, _) = Level ();
		Transform bike = manager.players[1].transform;
		Assert.True (manager.players[1].activeSelf && manager.Levels[0].activeSelf);
		Assert.False (manager.players[0].activeSelf || manager.Levels[1].activeSelf);
		Assert.Equal (manager.Positions[0].transform.position, bike.position);
		Assert.Equal (manager.Positions[0].transform.localRotation, bike.localRotation);
		// Reached through the LateUpdate in the frame that Level runs.
		Assert.Equal (bike.position + manager.cam.offset, manager.cam.transform.position);
	}

	[Fact]
	public void FirstLevelStartShowsUnityAdsLaterOnesChartboost () {
		PopWindows.AdshowUnity = false;
		Assert.Contains ("Unity Ads", Output (() => Level ()));
		// PopWindows.AdshowUnity is static and survives the scene load, so the second start sees
		// what the first left and shows Chartboost.
		Assert.Contains ("Chartboost", Output (() => Level ()));
	}

	[Fact]
	public void UpdateShowsScoreCountdownAndTimePlayed () {
		var (manager, windows) = Level ();
		// A second one-second frame: 120 − 2 = 118 seconds gives "1:58", and the 2 seconds played
		// show as "0:02".
		Scenes.Frame (manager);
		Assert.Equal ("300", windows.TotalScore.text);
		Assert.Equal ("1:58", windows.TimerText.text);
		Assert.All (new[] { windows.FailmisTxt, windows.PausemisTxt, windows.SuccessmisTxt }, text => Assert.Equal ("0:02", text.text));
	}

	[Fact]
	public void LevelUpRewardsAndStopsTheTimers () {
		PopWindows.AdshowUnity = false;
		var (manager, windows) = Level ();
		// With false, LevelUp prints nothing and leaves the windows as they were.
		Assert.Equal ("", Output (() => windows.LevelUp (false)));
		Assert.True (windows.Bikecanvas.activeSelf && !windows.CanLevelUp.activeSelf);
		Assert.Contains ("AppLovin", Output (() => windows.LevelUp (true)));
		Assert.True (MadLevelProfile.IsCompleted ("Level 2"));
		Assert.False (windows.Bikecanvas.activeSelf);
		Assert.Equal ("300", windows.SuccessPlayerScoreTxt.text);
		// The saved score rises from 300 to 1500, while the window shows the 300 held before.
		Assert.Equal (1500, PlayerPrefs.GetInt ("PlayerScore"));
		Assert.True (windows.CanLevelUp.activeSelf);
		Scenes.Frame (manager);
		// Still "1:59" after another one-second frame, so LevelUp stopped the countdown.
		Assert.Equal ("1:59", windows.TimerText.text);
	}

	[Fact]
	public void LevelFailShowsTheWindowAndStopsTheTimers () {
		var (manager, windows) = Level ();
		windows.LevelFail (false);
		Assert.True (windows.Bikecanvas.activeSelf && !windows.CanLevelfail.activeSelf);
		windows.LevelFail (true);
		Assert.False (windows.Bikecanvas.activeSelf);
		Assert.Equal ("300", windows.FailPlayerScoreTxt.text);
		Assert.True (windows.CanLevelfail.activeSelf);
		Scenes.Frame (manager);
		Assert.Equal ("1:59", windows.TimerText.text);
	}

	[Fact]
	public void PauseStopsTimeAndResumeGoesOn () {
		var (manager, windows) = Level ();
		windows.Pause ();
		// A timeScale of 0 makes deltaTime 0, so the frame during pause leaves "1:59"; after
		// Resume, one more second gives "1:58".
		Assert.Equal (0, Time.timeScale);
		Assert.False (windows.Bikecanvas.activeSelf);
		Assert.True (windows.CanPause.activeSelf);
		Assert.Equal ("300", windows.PausePlayerScoreTxt.text);
		Scenes.Frame (manager);
		Assert.Equal ("1:59", windows.TimerText.text);
		windows.Resume ();
		Assert.True (windows.Bikecanvas.activeSelf && !windows.CanPause.activeSelf);
		Scenes.Frame (manager);
		Assert.Equal ("1:58", windows.TimerText.text);
		Assert.Equal ("0:02", windows.PausemisTxt.text);
	}

	[Fact]
	public void RestartFromPauseShowsAnAdAndReloadsTheLevelRunning () {
		PopWindows.AdshowUnity = true;
		var (_, windows) = Level ();
		windows.Pause ();
		string output = Output (windows.Restart);
		Assert.Contains ("Unity Ads", output);
		Assert.Contains ("loading scene Level 2", output);
		// The level is built again as the reload would be; timeScale at 1 shows that the paused 0
		// does not carry into it.
		Level ();
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void NextBackAndRateLeaveTheLevel () {
		var (_, windows) = Level ();
		windows.Pause ();
		windows.Next ();
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
		// Each exit is tried from a pause, so timeScale back at 1 shows that Next and Back undo
		// Pause's 0.
		Assert.Equal (1, Time.timeScale);
		windows.Pause ();
		windows.Back ();
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains (StorePage, Output (windows.Rate));
	}

	[Fact]
	public void RotateObjectTurnsAroundThePlayer () {
		// Set again because an earlier test may have left it at 0 through Pause.
		Time.timeScale = 1;
		RotateObject prop = new GameObject ().AddComponent<RotateObject> ();
		prop.axisSpeed = 90;
		prop.player = new GameObject ().transform;
		prop.player.position = new Vector3 (5, 0, 5);
		prop.transform.position = new Vector3 (6, 0, 5);
		Time.unscaledDeltaTime = 1;
		prop.gameObject.SendMessage ("Update");
		// The offset (1, 0, 0) from the player, turned 90 degrees in one second, becomes (0, 0,
		// −1), so the prop ends at (5, 0, 4), checked to 4 decimals.
		Assert.Equal (5, prop.transform.position.x, 4);
		Assert.Equal (4, prop.transform.position.z, 4);
	}
}
