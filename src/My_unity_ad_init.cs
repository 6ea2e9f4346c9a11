/*
 * Shows Unity Ads placements and grants in-game currency kept in PlayerPrefs. When the
 * "rewardedVideo" placement is ready, the 1000 reward waits for HandleShowResult to report a
 * finished view. Otherwise an interstitial is requested from a "UM_SmartBanner" object if one
 * exists, and the 1000 is granted at once. Each grant writes the same total to both "Hero_Mony"
 * and "cashy", then refreshes the HUD through the "Hero_init" object's LoadHeroData.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class My_unity_ad_init : MonoBehaviour {
	
	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))  {
			// Passing the callback is what defers the reward until the ad reports its result.
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}  else {
			if(GameObject.Find("UM_SmartBanner")) {
				GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().show_Interstitial_ads();
			}
			print("Unity rewardedVideo Not Ready");
			// A missing key reads as 0, so the first grant stores 1000; with "Hero_Mony" at 2500,
			// both keys become 3500.
			int cash = PlayerPrefs.GetInt("Hero_Mony");
			int Final_cash;
			Final_cash = cash + 1000;
			PlayerPrefs.SetInt("cashy", Final_cash);
			PlayerPrefs.SetInt("Hero_Mony", Final_cash);
			if(GameObject.Find("Hero_init")) {
				GameObject.Find("Hero_init").GetComponent<LoadHeroData>().update_player_hud_info();
			}
		}
		// The button is disabled on both branches, including when a shown ad is later skipped.
		if(GameObject.Find("Button_free1000")) {
			GameObject.Find("Button_free1000").GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}


    /// <summary>
    /// Only Finished grants currency; Skipped and Failed only log.
    /// </summary>
    private void HandleShowResult(ShowResult result) {
        switch (result) {
        case ShowResult.Finished:
            Debug.Log("The ad was successfully shown.");
			int cash = PlayerPrefs.GetInt("Hero_Mony");
			int Final_cash;
			Final_cash = cash + 1000;
			PlayerPrefs.SetInt("cashy", Final_cash);
			PlayerPrefs.SetInt("Hero_Mony", Final_cash);
			if(GameObject.Find("Hero_init")) {
				GameObject.Find("Hero_init").GetComponent<LoadHeroData>().update_player_hud_info();
			}
            break;
        case ShowResult.Skipped:
            Debug.Log("The ad was skipped before reaching the end.");
            break;
        case ShowResult.Failed:
            Debug.LogError("The ad failed to be shown.");
            break;
        }
    }

	
	
	/// <summary>
	/// Shows the default placement with no result callback, so no reward follows.
	/// </summary>
	public void Fire_Ads()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
			print("Unity Ads isReady OK");
		}
		else
		{
			if(GameObject.Find("UM_SmartBanner")) {
				GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().show_Interstitial_ads();
			}			
			print("Unity Ads NOT Ready");
		}
	}
	
	
	/// <summary>
	/// The 500 is granted right after the interstitial is requested, without waiting for it to
	/// close.
	/// </summary>
	public void Fire_admob_intis_Ads() {
		if(GameObject.Find("UM_SmartBanner")) {
			GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().show_Interstitial_ads();
		}
        Debug.Log("Interstitial Ad was closed_in_free_gift");
		int cash = PlayerPrefs.GetInt("Hero_Mony");
		int Final_cash;
		Final_cash = cash + 500;
		PlayerPrefs.SetInt("cashy", Final_cash);
		PlayerPrefs.SetInt("Hero_Mony", Final_cash);
		if(GameObject.Find("Hero_init")) {
			GameObject.Find("Hero_init").GetComponent<LoadHeroData>().update_player_hud_info();
		}
		if(GameObject.Find("Button_free500")) {
			GameObject.Find("Button_free500").GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}
	
	
	
	/// <summary>
	/// Initializes with test mode off, then shows "pictureZone" only if it reports ready during
	/// this same call.
	/// </summary>
	public void test_u_ads() {
					if(Advertisement.isSupported) {
						Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
								if (Advertisement.IsReady("pictureZone"))	{
									Advertisement.Show("pictureZone");
								}  else {
									print("Unity Ads NOT Ready");
								}
					} else {
						print("This Device Not Support !");
					}
	}

}
