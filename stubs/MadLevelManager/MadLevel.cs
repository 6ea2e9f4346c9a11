// Replacement of the level-management plug-in's level loading (real work): levels are the scenes of
// the build list the engine reads (stubs/UnityEngine/scenes.txt).
using UnityEngine;

namespace MadLevelManager {

public static class MadLevel {
	/// <summary>The name of the loaded scene.</summary>
	public static string currentLevelName {
		get { return Application.loadedLevelName; }
	}

	public static void LoadLevelByName(string levelName) {
		Application.LoadLevel(levelName);
	}

	/// <summary>Loads the scene that follows the current one in the build list.</summary>
	public static void LoadNext() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public static void ReloadCurrent() {
		Application.LoadLevel(Application.loadedLevelName);
	}
}

}
