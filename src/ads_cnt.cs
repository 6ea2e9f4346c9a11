/*
 * Increments main.Ads_cnt on each start and fires an ad at multiples of seven, then resets it; the
 * ad object survives scene loads.
 */
using UnityEngine;

public class ads_cnt : MonoBehaviour {

	public int count_ads;
	public  GameObject ads_obj;
    
	// Use this for initialization
	void Start () {
	
		main.Ads_cnt ++;
		count_ads = main.Ads_cnt;	
		
		DontDestroyOnLoad(ads_obj);
		
		if(count_ads%7==0 && count_ads > 0){   
			
			ads_obj.GetComponent<My_unity_ad_init>().Fire_Ads();
            
			main.Ads_cnt = 0;
		}
	   
	}
	
	
}
