using UnityEngine;

public class tohidebanner : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
	}

	public void hide_Banner()
	{
		// Find returns null without an active Banner_Ads_me, and the call then throws.
		GameObject.Find("Banner_Ads_me").GetComponent<AndroidAdMobBanner>().HideBanner();
	}
}
