// The start: one play-through from the menu to a completed level, printing what a player would see.
using System;
using UnityEngine;
using MadLevelManager;

// With Time.timeScale left at 1, each Update below gets a deltaTime of 0.25 seconds, so the ten
// frames cover 2.5 seconds of play.
Time.unscaledDeltaTime = 0.25f;
MainMenu menu = Scenes.Menu ();
menu.Settings ();
menu.Tilt ();
Console.WriteLine ("Controls: " + PlayerPrefs.GetString ("Controls"));
menu.Play ();

var (manager, windows) = Scenes.Level ("Level 2", "1");
RotateObject prop = new GameObject ().AddComponent<RotateObject> ();
prop.axisSpeed = 90;
prop.player = manager.cam.target;
// The bike is read only after Scenes.Level has built and started the level, and the prop is placed
// 3 units along x from it for RotateObject to turn about.
prop.transform.position = prop.player.position + new Vector3 (3, 0, 0);
for (int frame = 0; frame < 10; frame++) {
	Scenes.Frame (manager);
	prop.gameObject.SendMessage ("Update");
}
Console.WriteLine ("Timer " + windows.TimerText.text + ", time played " + windows.PausemisTxt.text);
Console.WriteLine ("Bike at " + manager.cam.target.position + ", camera at " + manager.cam.transform.position + ", prop at " + prop.transform.position);
// Passing true shows the level-up window; the next line prints the score text, the saved score and
// the completion flag it leaves.
windows.LevelUp (true);
Console.WriteLine ("Level up window: score " + windows.SuccessPlayerScoreTxt.text + ", saved score " + PlayerPrefs.GetInt ("PlayerScore") + ", Level 2 completed: " + MadLevelProfile.IsCompleted ("Level 2"));
