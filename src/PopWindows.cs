/*
 * Runs the in-level HUD and result popups. Each frame it shows the stored total score and, unless
 * stopped, counts the level timer down and the elapsed time up. LevelUp, LevelFail and Pause hide
 * the bike canvas, fill their panel's score text, show the panel and stop both timers; Resume
 * undoes Pause. A static flag makes the first Start in the process call unityAds and every later
 * Start call ChartBoostInt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MadLevelManager;

public class PopWindows : MonoBehaviour {
	public static   PopWindows ins=null;
	public GameObject CanLevelUp;
	public GameObject CanLevelfail;
	public GameObject CanPause;
	
	public Text TimerText;
	public Text TotalScore;
	GameObject Taxi;
	public float myTimer;
	bool timeStop;
	bool completed;
	public int Mistakes;
    public int points;
	public bool Refill;
	public Text misTxt;
	public Text FailmisTxt;
	public Text SuccessmisTxt;
	public Text PausemisTxt;
	
	public Text FailPlayerScoreTxt;
	public Text SuccessPlayerScoreTxt;
	public Text PausePlayerScoreTxt;
	float TotalTime;
	public GameObject[] Players;
	public GameObject Bikecanvas;
    public Allads AlladsObj;
    public static bool AdshowUnity;

	void Start () {
        AlladsObj = FindObjectOfType(typeof(Allads)) as Allads;

        // The flag is static, so it keeps its value across scene reloads.
        if (!AdshowUnity)
        {
            AlladsObj.unityAds();
            AdshowUnity = true;
        }
        else {
            AlladsObj.ChartBoostInt();
        }



        // A second instance returns here after its ad call has already run, skipping the Taxi pick
        // and the time-scale reset.
        if (ins == null){
			ins=this;
		}else{
			return;
		}
		// PlayerPrefs.GetInt gives 0 when no vehicle was saved, so the first entry of Players is
		// used.
		Taxi=Players[PlayerPrefs.GetInt ("SelectedCarIndex")];
		// Time.timeScale persists across scene loads, so a reload after Pause would otherwise stay
		// frozen.
		Time.timeScale=1f;
	}

	
	void Update () {
		
		TotalScore.text=PlayerPrefs.GetInt("PlayerScore").ToString();
		
		if(!timeStop){
			ConvertTime();
			stringConvertTime();
		}
	}
	
	void stringConvertTime(){
		TotalTime+=Time.deltaTime;
		// For example, 125.4 seconds gives myMin 2 and mySecs 5, shown as "2:05".
		int myMin = Mathf.FloorToInt ( TotalTime / 60.0F );

		int mySecs = Mathf.FloorToInt ( TotalTime - myMin * 60 );

		string myString = string.Format ( "{0:0}:{1:00}" , myMin , mySecs );
		FailmisTxt.text=myString;
		PausemisTxt.text=myString;
		SuccessmisTxt.text=myString;
	}
	void ConvertTime(){
		
		// myTimer is not clamped; at -0.5 it gives myMin -1 and mySecs 59, shown as "-1:59".
		myTimer-=Time.deltaTime;
		int myMin = Mathf.FloorToInt ( myTimer / 60.0F );

		int mySecs = Mathf.FloorToInt ( myTimer - myMin * 60 );

		TimerText.text=string.Format ( "{0:0}:{1:00}" , myMin , mySecs );
	}
	
	public void LevelUp(bool trigger){
		if(trigger){
            AlladsObj.unityWithApplovin();
			MarkLevelCompleted ();
			Bikecanvas.SetActive(false);
			// The panel shows the score before PlayerScore adds this level's 1200 points.
			SuccessPlayerScoreTxt.text=PlayerPrefs.GetInt("PlayerScore").ToString();
			PlayerScore();
			CanLevelUp.SetActive(true);
			timeStop=true;
			trigger=false;
		}
	}
	
	/// <summary>
	/// Update shows the new total in TotalScore on the next frame.
	/// </summary>
	public void PlayerScore(){
        int score = PlayerPrefs.GetInt("PlayerScore");
        score += 1200;
        PlayerPrefs.SetInt("PlayerScore", score);
	}
	public void LevelFail(bool trigger){
		if(trigger){
			Bikecanvas.SetActive(false);
			FailPlayerScoreTxt.text=PlayerPrefs.GetInt("PlayerScore").ToString();
			CanLevelfail.SetActive(true);
			timeStop=true;
			trigger=false;
		}
	}
	public void Next(){
		Time.timeScale=1f;
		SceneManager.LoadScene("LevelSelect");
	}
	public void Back(){
		Time.timeScale=1f;
		SceneManager.LoadScene("MainMenu");
	}
	
	public void Restart(){
        AlladsObj.unityWithAdmob();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	public void Pause(){
		Bikecanvas.SetActive(false);
		PausePlayerScoreTxt.text=PlayerPrefs.GetInt("PlayerScore").ToString();
		timeStop=true;
		CanPause.SetActive(true);
		// With a time scale of 0, deltaTime is 0, so timers would also stop even without timeStop.
		Time.timeScale=0f;
	}
	public void Resume(){
		timeStop=false;
		CanPause.SetActive(false);
		Bikecanvas.SetActive(true);
		Time.timeScale=1f;
	}
	public void Rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.robot.bike");
    }
    /// <summary>
    /// Records the current level as completed in the MadLevel profile.
    /// </summary>
    private void MarkLevelCompleted()
    {
        //SET COMPLETED LEVELS//
        MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
        completed = true;
    }
}
