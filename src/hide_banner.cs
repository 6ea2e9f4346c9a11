/*
 * On start, clears main.show_loading_ads and calls B_Hide on UM_SmartBanner's UM_AdExample
 * component when that object exists.
 */
using UnityEngine;

public class hide_banner : MonoBehaviour {
	

	void Start () {
		//hide loading
		main.show_loading_ads = false;

		if(GameObject.Find("UM_SmartBanner")){
			GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().B_Hide ();
		}

		if(GameObject.Find("UM_SmartBanner")){
			GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().B_Hide ();
		}
	}
}
