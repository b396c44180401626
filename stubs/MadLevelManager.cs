// A small replacement for the level-manager plug-in: the level select screen sets the current
// level's name and arguments before it loads a level (here the host's part does), and the profile
// keeps which levels are completed, in memory.
using System.Collections.Generic;

namespace MadLevelManager {
	public static class MadLevel {
		public static string currentLevelName;
		public static string arguments;
	}

	public static class MadLevelProfile {
		static HashSet<string> completed = new HashSet<string> ();

		public static void SetCompleted (string levelName, bool isCompleted) {
			if (isCompleted) completed.Add (levelName);
			else completed.Remove (levelName);
		}

		public static bool IsCompleted (string levelName) => completed.Contains (levelName);
	}
}
