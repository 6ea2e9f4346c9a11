// Plain stand-in of the ORK Framework's scene components: CombatantComponent (a combatant's game
// object) and BattleComponent (a battle arena).
using System;
using UnityEngine;

namespace ORKFramework.Behaviours {

public class CombatantComponent : MonoBehaviour {
	[SerializeField] private Combatant held;

	/// <summary>The combatant this object is. A copy of the object (Instantiate copies the field)
	/// gets a new combatant of the same kind on first use, as each object is its own combatant.</summary>
	public Combatant combatant {
		get {
			if (held != null && !ReferenceEquals(held.GameObject, gameObject)) {
				combatant = new Combatant(held.Definition);
			}
			return held;
		}
		set {
			held = value;
			if (value != null) {
				value.GameObject = gameObject;
			}
		}
	}
}

public class BattleComponent : MonoBehaviour {
	/// <summary>Starts a battle against enemies; finished (may be null) is called when it ends.</summary>
	public void StartGroup(Group enemies, Action finished) {
		ORK.Battle.InBattle = true;
		ORK.Battle.BattleEnd = false;
		ORK.Battle.Outcome = BattleOutcome.None;
		ORK.Battle.Enemies = enemies;
		ORK.Battle.finished = finished;
	}
}

}
