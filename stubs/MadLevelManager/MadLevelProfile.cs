// Replacement of the level-management plug-in's player profile (real work): per-level completion,
// integers and booleans kept in PlayerPrefs under "MadLevelProfile/<level>/<property>", with an index
// of the keys written so that Reset clears them all.
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager {

public static class MadLevelProfile {
	private const string Prefix = "MadLevelProfile/";
	private const string IndexKey = Prefix + "keys";
	private const string Completed = "@completed";

	public static bool IsCompleted(string level) {
		return GetLevelBoolean(level, Completed);
	}

	public static void SetCompleted(string level, bool completed) {
		SetLevelBoolean(level, Completed, completed);
	}

	public static int GetLevelInteger(string level, string property) {
		return PlayerPrefs.GetInt(Prefix + level + "/" + property);
	}

	public static void SetLevelInteger(string level, string property, int value) {
		string key = Prefix + level + "/" + property;
		List<string> keys = Keys();
		if (!keys.Contains(key)) {
			keys.Add(key);
			PlayerPrefs.SetString(IndexKey, string.Join("\n", keys));
		}
		PlayerPrefs.SetInt(key, value);
	}

	public static bool GetLevelBoolean(string level, string property) {
		return GetLevelInteger(level, property) != 0;
	}

	public static void SetLevelBoolean(string level, string property, bool value) {
		SetLevelInteger(level, property, value ? 1 : 0);
	}

	/// <summary>Clears every value the profile stored.</summary>
	public static void Reset() {
		foreach (string key in Keys()) {
			PlayerPrefs.DeleteKey(key);
		}
		PlayerPrefs.DeleteKey(IndexKey);
	}

	private static List<string> Keys() {
		string index = PlayerPrefs.GetString(IndexKey);
		return index == "" ? new List<string>() : new List<string>(index.Split('\n'));
	}
}

}
