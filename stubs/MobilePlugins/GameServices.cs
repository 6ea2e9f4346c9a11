// Plain stand-in of the mobile services plug-in's game services (not rebuilt): no sign-in here,
// so it is never connected unless a test says so; the calls print what was asked.
using UnityEngine;

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	/// <summary>
	/// Test-only: when true, the player counts as signed in.
	/// </summary>
	internal static bool ConnectedForTests;

	public bool IsConnected {
		get { return ConnectedForTests; }
	}

	public void ShowLeaderBoardsUI()
	{
		Debug.Log("Game services: show leaderboards");
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("Game services: show achievements");
	}

	public void ResetAchievements()
	{
		Debug.Log("Game services: reset achievements");
	}

	public void UnlockAchievement(string id)
	{
		Debug.Log("Game services: unlock achievement " + id);
	}
}
