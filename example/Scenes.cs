// Unity's part, for the start and the tests: builds the scenes, sets the public fields as the editor
// would, and runs Start, Update and LateUpdate.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MadLevelManager;

public static class Scenes {

	public static GameObject Inactive () {
		GameObject go = new GameObject ();
		go.SetActive (false);
		return go;
	}

	// The menu scene: an Allads and a MainMenu with its panels.
	public static MainMenu Menu () {
		SceneManager.LoadScene ("MainMenu");
		GameObject scene = new GameObject ();
		scene.AddComponent<Allads> ();
		MainMenu menu = scene.AddComponent<MainMenu> ();
		menu.MainPanel = new GameObject ();
		menu.rate = Inactive ();
		menu.exit = Inactive ();
		menu.settings = Inactive ();
		scene.SendMessage ("Start");
		return menu;
	}

	// As the level select screen: names the level and its arguments, then loads it. Then the level:
	// an Allads, a LevelManger with two bikes, levels and start positions and a BikeCamera, and
	// PopWindows with its texts and windows.
	public static (LevelManger manager, PopWindows windows) Level (string levelName, string arguments) {
		MadLevel.currentLevelName = levelName;
		MadLevel.arguments = arguments;
		SceneManager.LoadScene (levelName);
		GameObject scene = new GameObject ();
		scene.AddComponent<Allads> ();
		LevelManger manager = scene.AddComponent<LevelManger> ();
		manager.players = new[] { Inactive (), Inactive () };
		manager.Levels = new[] { Inactive (), Inactive () };
		manager.Positions = new[] { new GameObject (), new GameObject () };
		manager.Positions[0].transform.position = new Vector3 (10, 0, 0);
		manager.Positions[1].transform.position = new Vector3 (40, 0, 10);
		manager.Positions[1].transform.localRotation = new Quaternion { y = 0.7071f, w = 0.7071f };
		manager.cam = new GameObject ().AddComponent<BikeCamera> ();
		PopWindows windows = scene.AddComponent<PopWindows> ();
		foreach (var field in typeof(PopWindows).GetFields ())
			if (field.FieldType == typeof(Text)) field.SetValue (windows, new Text ());
		windows.CanLevelUp = Inactive ();
		windows.CanLevelfail = Inactive ();
		windows.CanPause = Inactive ();
		windows.Bikecanvas = new GameObject ();
		windows.Players = manager.players;
		windows.myTimer = 120;
		scene.SendMessage ("Start");
		return (manager, windows);
	}

	// One frame of the level: Update on its scripts, then LateUpdate on the camera.
	public static void Frame (LevelManger manager) {
		manager.gameObject.SendMessage ("Update");
		manager.cam.gameObject.SendMessage ("LateUpdate");
	}
}
