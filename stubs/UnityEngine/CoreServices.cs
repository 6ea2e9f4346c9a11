// Part of the Unity engine stand-in (plain): Time, Application, PlayerPrefs, Input, KeyCode, Debug, Screen,
// Resources and Random. The host sets input and screen size; PlayerPrefs keep their values in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }

		/// <summary>
		/// Any dt is taken whole, with no cap like Unity's Time.maximumDeltaTime, so one long step
		/// moves time and deltaTime by all of it.
		/// </summary>
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
			frameCount++;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public static class Application
	{
		/// <summary>The scenes in build order, from scenes.txt shipped with the engine stand-in.</summary>
		public static readonly IList<string> sceneNames = ReadScenes();

		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static int levelCount { get { return sceneNames.Count; } }
		public static bool isEditor { get { return false; } }

		static IList<string> ReadScenes()
		{
			List<string> names = new List<string>();
			using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("UnityEngine.scenes.txt"))
			using (StreamReader r = new StreamReader(s))
			{
				string line;
				while ((line = r.ReadLine()) != null) if (line.Trim().Length > 0) names.Add(line.Trim());
			}
			return names.AsReadOnly();
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= sceneNames.Count)
			{
				Debug.LogError("Scene index " + index + " is out of range");
				return;
			}
			Load(sceneNames[index], index);
		}

		public static void LoadLevel(string name)
		{
			int index = sceneNames.IndexOf(name);
			if (index < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it is not in the build list");
				return;
			}
			Load(name, index);
		}

		static void Load(string name, int index)
		{
			loadedLevelName = name;
			loadedLevel = index;
			EngineHost.LoadScene(name);
		}

		/// <summary>
		/// Only writes the address to the console; Unity opens it with the system's browser or
		/// handler.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			EngineHost.quitRequested = true;
		}
	}

	/// <summary>Saved in a file (UNITY_PLAYERPREFS names it) on Save and when the program ends, as Unity saves on
	/// quit, so a second run is not a first run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = Load();

		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save(); }

		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				if (!string.IsNullOrEmpty(path)) return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player", "playerprefs.txt");
			}
		}

		static Dictionary<string, object> Load()
		{
			Dictionary<string, object> read = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return read;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Uri.UnescapeDataString(parts[1]);
				string text = Uri.UnescapeDataString(parts[2]);
				if (parts[0] == "i") read[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") read[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else read[key] = text;
			}
			return read;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(text));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, lines);
		}

		static void Set(string key, object value) { Allowed("Set"); values[key] = value; }

		/// <summary>As in Unity, a MonoBehaviour's constructor or field initializer may not use PlayerPrefs.</summary>
		static void Allowed(string call)
		{
			if (EngineHost.constructing) throw new InvalidOperationException(call + " is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.");
		}

		// A value saved under another type reads as the default, as in Unity.
		public static int GetInt(string key, int defaultValue = 0) { Allowed("GetInt"); return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static float GetFloat(string key, float defaultValue = 0f) { Allowed("GetFloat"); return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { Allowed("GetString"); return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }

		public static void SetFloat(string key, float value) { Set(key, value); }

		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteKey(string key) { values.Remove(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>
	/// Members take the default numbers 0, 1, 2 and so on in the order listed, unlike Unity, where
	/// each key has its own code such as Space = 32 and A = 97, so casting between int and KeyCode
	/// does not match Unity; most of Unity's keys are also absent.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1, Mouse2
	}

	/// <summary>The host presses keys and the mouse for a frame; a key or button stays held until released.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly bool[] mouseHeld = new bool[3];
		internal static readonly bool[] mouseDown = new bool[3];

		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		public static bool GetMouseButton(int button) { return mouseHeld[button]; }

		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }

		/// <summary>Host: the key goes down in the next frame and is held until ReleaseKey.</summary>
		public static void PressKey(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}

		public static void ReleaseKey(KeyCode key) { held.Remove(key); }

		/// <summary>Host: hold or release a mouse button (down for one frame when pressed).</summary>
		public static void SetMouseButton(int button, bool pressed)
		{
			if (pressed && !mouseHeld[button]) mouseDown[button] = true;
			mouseHeld[button] = pressed;
		}

		internal static void EndFrame()
		{
			down.Clear();
			Array.Clear(mouseDown, 0, mouseDown.Length);
			GUI.click = null;
		}

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
			Array.Clear(mouseHeld, 0, mouseHeld.Length);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields that start at 1024 by 768 and change only when something assigns them; in
		/// Unity these are read-only properties that report the real window size.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	/// <summary>Assets the host registers by path; Load gives null when absent.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, Object asset) { assets[path] = asset; }

		public static Object Load(string path) { return assets.TryGetValue(path, out Object asset) ? asset : null; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		public static float value { get { return (float)generator.NextDouble(); } }

		/// <summary>The upper bound is excluded for integers.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
