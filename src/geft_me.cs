/*
 * Tracks three one-time flags in PlayerPrefs, each tied to a button and an external page. Start
 * loads them into fields; each action method opens its page and sets its flag to 1 only while it
 * is 0; OnGUI disables a button whose flag is 1; Like_Again resets all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class geft_me : MonoBehaviour {
	int gift_fb_like;
	int gift_fb_follow;
	int gift_twt_follow;
	
	void Start () {
		// GetInt returns 0 for a missing key, so every button starts enabled.
		gift_fb_like = PlayerPrefs.GetInt("gift_fb_like");
		gift_fb_follow = PlayerPrefs.GetInt("gift_fb_follow");
		gift_twt_follow = PlayerPrefs.GetInt("gift_twt_follow");
	}

	/// <summary>
	/// Runs on each GUI event, re-applying every button's interactable state from its field.
	/// </summary>
	void OnGUI()
	{
		if (gift_fb_like == 1)
		{
			GameObject.Find("Button_fb_like").GetComponent<Button>().interactable = false;
		}
		else
		{
			GameObject.Find("Button_fb_like").GetComponent<Button>().interactable = true;
		}
		if (gift_fb_follow == 1)
		{
			GameObject.Find("Button_fb_fol").GetComponent<Button>().interactable = false;
		}
		else
		{
			GameObject.Find("Button_fb_fol").GetComponent<Button>().interactable = true;
		}
		if (gift_twt_follow == 1)
		{
			GameObject.Find("Button_twt_fol").GetComponent<Button>().interactable = false;
		}
		else
		{
			GameObject.Find("Button_twt_fol").GetComponent<Button>().interactable = true;
		}
	}
	
	public void facebook_like()
	{
			if (gift_fb_like == 0)
			{
					PlayerPrefs.SetInt("gift_fb_like", 1);
					Application.OpenURL("http://www.facebook.com/ExamplePage");
					// Re-reads the stored value so the next OnGUI call disables the button.
					gift_fb_like = PlayerPrefs.GetInt("gift_fb_like");
			}
	}

	public void facebook_follow()
	{
			if (gift_fb_follow == 0)
			{
					PlayerPrefs.SetInt("gift_fb_follow", 1);
					Application.OpenURL("http://www.facebook.com/ExampleGamePage");
					gift_fb_follow = PlayerPrefs.GetInt("gift_fb_follow");
		}
	}

	public void Twitter_follow()
	{
		if (gift_twt_follow == 0)
		{
				PlayerPrefs.SetInt("gift_twt_follow", 1);
				Application.OpenURL("http://twitter.com/example_game");
				gift_twt_follow = PlayerPrefs.GetInt("gift_twt_follow");
		}
	}

	public void Like_Again()
	{
		PlayerPrefs.SetInt("gift_fb_like", 0);
		PlayerPrefs.SetInt("gift_fb_follow", 0);
		PlayerPrefs.SetInt("gift_twt_follow", 0);
		gift_fb_like = PlayerPrefs.GetInt("gift_fb_like");
		gift_fb_follow = PlayerPrefs.GetInt("gift_fb_follow");
		gift_twt_follow = PlayerPrefs.GetInt("gift_twt_follow");
	}
}
