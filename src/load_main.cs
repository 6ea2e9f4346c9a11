/*
 * When this object's collider is clicked with the left button, loads the level named "main"
 * through MadLevel.
 */
using UnityEngine;
using MadLevelManager;

public class load_main : MonoBehaviour {

	void OnMouseDown () {
		
		if (Input.GetMouseButtonDown (0)) {
		
			Debug.Log ("Pressed left click.");
			MadLevel.LoadLevelByName ("main");
		
		}
		
	}
	
}
