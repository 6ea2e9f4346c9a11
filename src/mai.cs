/*
 * Loads the scene named main and clears the static in-battle flag.
 */
using UnityEngine;

public class mai : MonoBehaviour
{
	public void Load_Start_Scene()
	{
		MadLevelManager.MadLevel.LoadLevelByName("main");
		main.in_battle = false;
	}
}
