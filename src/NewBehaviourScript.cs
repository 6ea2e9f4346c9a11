using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Turns loading ads off once when this object starts. Nothing here turns them back on.
		main.show_loading_ads = false;
	}
	
}
