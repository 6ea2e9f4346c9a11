/*
 * On start, calls B_Refresh then B_Hide on UM_SmartBanner's UM_AdExample component, if that object
 * exists.
 */
using UnityEngine;

public class ads_refresh : MonoBehaviour {
	
	void Start () {
		if(GameObject.Find("UM_SmartBanner")){
			GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().B_Refresh ();
			if(GameObject.Find("UM_SmartBanner")){
				GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().B_Hide ();
			}
		}
	}
}
