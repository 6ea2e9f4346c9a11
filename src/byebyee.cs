/*
 * Quits the application when Escape is held or bye is called.
 */
using UnityEngine;
using ORKFramework;

public class byebyee : MonoBehaviour {
		void Update ()
		{
				if (Input.GetKey (KeyCode.Escape)) {
					bye();
				}
		}
		public void bye () {
			print ("Bye Bye");
					Application.Quit ();
		}

}
