using MadLevelManager;
using UnityEngine;

	public class resetmy : MonoBehaviour
	{
		// Use this for initialization
		private void Start()
		{
			// Calls main.do_init_level every time a scene containing this object starts.
			main.do_init_level();
		}
	}
