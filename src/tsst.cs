/*
 * The first call to collect passes 88 to AddMoney on the hero combatant's inventory, and the flag
 * blocks any repeat calls.
 */
using ORKFramework.Behaviours;
using UnityEngine;

	public class tsst : MonoBehaviour
	{
		public bool not_collected = true;

		public void collect()
		{
			if (not_collected)
			{
				// Looks the hero up by its exact spawned object name, Hero_man_1(Clone).
				var combatant = GameObject.Find("Hero_man_1(Clone)").GetComponent<CombatantComponent>().combatant;
				combatant.Inventory.AddMoney(0, 88, true, true);
				not_collected = false;
			}
		}
	}
