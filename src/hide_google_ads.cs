/*
 * On every OnGUI call while a "UM_SmartBanner" object exists, clears main.show_loading_ads and
 * hides that banner.
 */
using UnityEngine;

public class hide_google_ads : MonoBehaviour {

	
		public hide_google_ads () {
		
		
		}
		
		void Start () { 

	}
     void OnGUI () {
			if(GameObject.Find("UM_SmartBanner")) {
					main.show_loading_ads = false;
					GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().B_Hide();
				}
			}
	
}
