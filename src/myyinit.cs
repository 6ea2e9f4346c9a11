using UnityEngine;

public class myyinit : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		main.show_loading_ads = true;
		// Looked up by name; nothing is shown when no UM_SmartBanner object exists.
		if (GameObject.Find("UM_SmartBanner"))
		{
			GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().show_banner_in_buttom();
		}
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
