/*
 * Component whose Start is empty, so attaching it has no effect.
 */
using UnityEngine;

public class load_start : MonoBehaviour {

	void Start () {
		
	}
	
}
