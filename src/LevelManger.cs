/*
 * Sets up a level scene at start: it parses the level index from MadLevel.arguments, enables the
 * saved vehicle at that level's spawn point, enables the level and aims the camera at the vehicle.
 */
using UnityEngine;
using MadLevelManager;

public class LevelManger : MonoBehaviour {

	public GameObject[] players;
	public GameObject[] Levels;
	public GameObject[] Positions;
	
	public BikeCamera cam;

	public int index;

	void Start () {
		// A non-numeric argument makes int.Parse throw, and the rest of Start is skipped.
		index = int.Parse(MadLevel.arguments);
		int no = PlayerPrefs.GetInt ("SelectedCarIndex");
		players [no].SetActive (true);			
		players [no].transform.position = Positions [index].transform.position;
		players [no].transform.localRotation = Positions [index].transform.localRotation;
		Levels [index].SetActive (true);
		cam.target = players [no].transform;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
