/*
 * On start, shows a Unity ad if one is ready and otherwise asks the UM_SmartBanner object for an
 * interstitial. On both paths it then resets the shared ad counter to zero.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class show_unity_Ads : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			if (GameObject.Find("UM_SmartBanner"))
			{
				GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().show_Interstitial_ads();
			}
			if (GameObject.Find("UM_SmartBanner"))
			{
				GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().show_Interstitial_ads();
			}
		}
		main.Ads_cnt = 0;
	}
}
