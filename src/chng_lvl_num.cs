using UnityEngine;
using UnityEngine.UI;

public class chng_lvl_num : MonoBehaviour {
	void Start () {
		// Resets the shared level number to zero whenever this scene starts.
		main.cur_lvl_num=0;
		print ("lvl_name="+Application.loadedLevelName);
		UM_ExampleStatusBar.text= "";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
