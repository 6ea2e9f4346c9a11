using UnityEngine;
using UnityEngine.UI;

public class name_setting : MonoBehaviour
{
	public InputField my_name;

	// Use this for initialization
	private void Start()
	{
		var text = PlayerPrefs.GetString("Hero_Name");
		// GetString returns an empty string for a never-saved key, so a default name is used.
		if (text == string.Empty)
		{
			text = "Rakan";
		}
		my_name.text = string.Empty + text;
		main.cur_lvl_num = 0;
	}

	public void sett_name()
	{
		PlayerPrefs.SetString("Hero_Name", my_name.text);
	}
}
