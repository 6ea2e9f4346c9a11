/*
 * Turns on the turn-based battle system's dynamicCombat flag when auto is called.
 */
using UnityEngine;
using ORKFramework;

public class auto_fight : MonoBehaviour {
	public void auto(){
		ORK.BattleSystem.turnBased.dynamicCombat = true;
	}
}
