/*
 * End_btl ends the battle with a fixed Flee outcome.
 */
using UnityEngine;
using ORKFramework;

public class end_battle_script : MonoBehaviour {

	private BattleOutcome outcome = BattleOutcome.Flee;

	public void End_btl () {
	ORK.Battle.EndBattle (outcome);
	}
}
