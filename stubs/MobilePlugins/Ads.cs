// Plain stand-in of the mobile services plug-in's ad banners (not rebuilt): banners keep and print
// whether they are shown; interstitials print.
using UnityEngine;

/// <summary>
/// The banner and interstitial controls on the "UM_SmartBanner" object.
/// </summary>
public class UM_AdExample : MonoBehaviour
{
	public bool BannerShown { get; private set; }
	public int InterstitialsShown { get; private set; }

	public void show_banner_in_buttom()
	{
		BannerShown = true;
		Debug.Log("Ads: banner shown at the bottom");
	}

	public void B_Hide()
	{
		BannerShown = false;
		Debug.Log("Ads: banner hidden");
	}

	public void B_Refresh()
	{
		Debug.Log("Ads: banner refreshed (" + (BannerShown ? "shown" : "hidden") + ")");
	}

	public void show_Interstitial_ads()
	{
		InterstitialsShown++;
		Debug.Log("Ads: interstitial shown");
	}
}

public class AndroidAdMobBanner : MonoBehaviour
{
	public bool IsHidden { get; private set; }

	public void HideBanner()
	{
		IsHidden = true;
		Debug.Log("Ads: AdMob banner hidden");
	}
}
