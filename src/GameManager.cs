/*
 * Keeps the global music and sound switches and the volume in static fields. Start loads them from
 * PlayerPrefs and applies them to the AudioListener and to the AudioSources on the objects named
 * bk_menu, score_music and GameMusic. Update_snd is static so other scripts, such as the settings
 * menu, can change the flags, then save and reapply them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public static bool isSoundOn = true;
	public static bool isMusic = true;
	public static float vol;
	public Slider sliderval;

	void Start ()
	{
		// PlayerPrefs returns 0 for a missing key, so on a first run both switches read as off and
		// vol as 0.
		isMusic = PlayerPrefs.GetInt ("Music") == 1 ? true : false;
		isSoundOn = PlayerPrefs.GetInt ("Sound") == 1 ? true : false;
		vol = PlayerPrefs.GetFloat ("vol");
			sliderval.value = vol;
			print (isMusic + " -- " + isSoundOn);
			AudioListener.pause = !isSoundOn;
			if (GameObject.Find ("bk_menu")) {
				GameObject.Find ("bk_menu").GetComponent<AudioSource> ().mute = isMusic ? false : true;
			}
			if (GameObject.Find ("score_music")) {
				GameObject.Find ("score_music").GetComponent<AudioSource> ().mute = isMusic ? false : true;
			}
			if (GameObject.Find ("GameMusic")) {
				GameObject.Find ("GameMusic").GetComponent<AudioSource> ().mute = isMusic ? false : true;
			}
		}

	public static void Update_snd ()
	{
		PlayerPrefs.SetInt ("Music", isMusic ? 1 : 0);
		PlayerPrefs.SetInt ("Sound", isSoundOn ? 1 : 0);
		// The volume is reread from PlayerPrefs, where Update_vol stores the slider value.
		vol = PlayerPrefs.GetFloat ("vol");
		AudioListener.pause = isSoundOn ? false : true;
		AudioListener.volume = vol;
		print (isMusic + " -- " + isSoundOn + " -- "+vol);
		if (GameObject.Find ("bk_menu")) {
			GameObject.Find ("bk_menu").GetComponent<AudioSource> ().mute = isMusic ? false : true;
		}
		if (GameObject.Find ("score_music")) {
			GameObject.Find ("score_music").GetComponent<AudioSource> ().mute = isMusic ? false : true;
		}
		if (GameObject.Find ("GameMusic")) {
			GameObject.Find ("GameMusic").GetComponent<AudioSource> ().mute = isMusic ? false : true;
		}
	}

	public void Update_vol ()
	{
		PlayerPrefs.SetFloat ("vol", sliderval.value);
		if (isSoundOn)
			AudioListener.volume = sliderval.value;
	}			
}
