/*
 * Handles the main menu's buttons. Play makes an Allads call and then loads the level-select
 * scene, while other buttons open store pages or show and hide the settings, rate and exit panels.
 * Each control choice is saved under the "Controls" key in PlayerPrefs for later scenes, and
 * closes the settings panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

public GameObject MainPanel;
	public GameObject rate;
	public GameObject exit;
	public GameObject settings;
	bool switchVol;
	public Allads AlladsObj;

	void Start () {
// FindObjectOfType returns null when no Allads exists in the scene, so Play would then throw
// before loading.
AlladsObj = FindObjectOfType (typeof(Allads)) as Allads;
	}

	void Update () {	
	}

	public void Play(){
		AlladsObj.Admobint ();
		SceneManager.LoadScene ("LevelSelect");
	}
	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
	}
	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.robot.bike");
	}

	public void Settings(){
		settings.SetActive (true);
	}

	/// <summary>
	/// Quits at once without showing the exit panel; that panel is opened only from LaterRate.
	/// </summary>
	public void ExitBtn(){
		Application.Quit ();
	}

	public void YesExitBtn(){
		Application.Quit ();
	}
	public void NoExitBtn(){
		exit.SetActive (false);
	}
	public void NowRate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.robot.bike");
		rate.SetActive (false);
	}
	public void LaterRate(){
		rate.SetActive (false);
		exit.SetActive (true);
	}
	public void VolumeTrigger(){
		// switchVol starts false, so the first press mutes (volume 0) and the second restores
		// volume 1.
		switchVol = !switchVol;
		AudioListener.volume = switchVol ? 0 : 1;
	}

	public void Steering(){
		PlayerPrefs.SetString ("Controls", "Steer");
		settings.SetActive (false);
	}
	public void Tilt(){
		PlayerPrefs.SetString ("Controls", "Tilt");
		settings.SetActive (false);
	}
	public void Touch(){
		PlayerPrefs.SetString ("Controls", "Touch");
		settings.SetActive (false);
	}

	public void CloseSettings(){
		settings.SetActive (false);
	}
 
}
