/*
 * Shows the saved hero name in an input field, resets the current level number, and saves edits
 * back under Hero_Name.
 */
using UnityEngine;
using UnityEngine.UI;

public class name_setting : MonoBehaviour
{
	public InputField my_name;

	// Use this for initialization
	private void Start()
	{
		var hero_name = PlayerPrefs.GetString("Hero_Name");
		// A missing key reads as an empty string, so a first run shows the default name.
		if (hero_name == string.Empty)
		{
			hero_name = "Rakan";
		}
		my_name.text = hero_name;
		main.cur_lvl_num = 0;
	}

	public void sett_name()
	{
		PlayerPrefs.SetString("Hero_Name", my_name.text);
	}
}
