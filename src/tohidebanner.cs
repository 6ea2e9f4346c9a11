using UnityEngine;

public class tohidebanner : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
	}

	public void hide_Banner()
	{
		// Find returns null without an active Banner_Ads_me, and the next line then throws.
		var gameObject = GameObject.Find("Banner_Ads_me");
		gameObject.GetComponent<AndroidAdMobBanner>().HideBanner();
	}
}
