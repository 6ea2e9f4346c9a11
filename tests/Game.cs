// Test helpers: a clean start (saved progress in a temp file), scenes laid by the example's Scenes, and
// what the game printed.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using ORKFramework;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	[ModuleInitializer]
	internal static void UseTempPrefs()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(dir, "playerprefs.txt"));
		Environment.SetEnvironmentVariable("UNITY_GALLERY_DIR", Path.Combine(dir, "gallery"));
	}

	static StringWriter output;

	/// <summary>A first run: no saved progress, an empty scene, the example's scenes ready to lay.</summary>
	public static void Fresh()
	{
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		ORK.Reset();
		Scenes.Install();
		UM_InAppPurchaseManager.PaidForTests = false;
		UM_GameServiceManager.ConnectedForTests = false;
		Advertisement.ready = false;
		Advertisement.nextResult = ShowResult.Finished;
		output = new StringWriter();
		Console.SetOut(output);
	}

	/// <summary>Loads a scene and runs its first frame (Start).</summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		EngineHost.Step();
	}

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>What the game printed since Fresh.</summary>
	public static string Printed { get { return output.ToString(); } }
}
