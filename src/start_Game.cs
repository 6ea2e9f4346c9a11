/*
 * Uses a static flag so that only the first Start keeps the ads object across scene loads and
 * turns music, sound and full volume on.
 */
using UnityEngine;

public class start_Game : MonoBehaviour
{
	public static bool game_start = true;

	public GameObject ads_obj;

	private void Start()
	{
		if (game_start)
		{
			DontDestroyOnLoad(ads_obj);
			PlayerPrefs.SetInt("Music", 1);
			PlayerPrefs.SetInt("Sound", 1);
			PlayerPrefs.SetFloat("vol", 1f);
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			game_start = false;
		}
	}
}
