using ORKFramework;
using UnityEngine;

	public class tstme : MonoBehaviour
	{
		private Combatant my_Hero;
		private Group group = new Group(0);

		// Use this for initialization
		private void Start()
		{
			my_Hero = ORK.Combatants.Create(1, group);
			my_Hero.Init();
			// Throws if no active object named tt exists when Start runs.
			var position = GameObject.Find("tt").transform.position;
			my_Hero.Spawn(position, false, 0f, false, new Vector3(1f, 1f, 1f));
		}

		// Update is called once per frame
		private void Update()
		{
		}
	}
