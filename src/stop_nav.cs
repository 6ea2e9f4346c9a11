/*
 * Clears main.isup and sets main.droped, the flag Tut waits on.
 */
using UnityEngine;

public class stop_nav : MonoBehaviour {
	
	void stop_navigation(){
		main.isup = false;
		main.droped = true;
	}
}
