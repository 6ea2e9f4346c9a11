/*
 * Empties the shared UM_ExampleStatusBar text when the object starts.
 */
using UnityEngine;

public class clear_text : MonoBehaviour {

	void Start () {
		UM_ExampleStatusBar.text = "";
	}
}
