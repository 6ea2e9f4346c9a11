// Plain stand-in of the ORK Framework (an RPG engine of its own): the static entry point and its
// handlers, groups and battle outcomes. There is no battle AI: the host, as ORK's battle would,
// changes the combatants' statuses. ORK.Reset() (host/tests) starts everything clean.
using System;
using System.Collections.Generic;

namespace ORKFramework {

public static class ORK {
	public static CombatantsHandler Combatants { get; private set; }
	public static GameHandler Game { get; private set; }
	public static BattleHandler Battle { get; private set; }
	public static MusicHandler Music { get; private set; }
	public static AudioHandler Audio { get; private set; }
	public static BattleSystemSettings BattleSystem { get; private set; }

	static ORK() {
		Reset();
	}

	/// <summary>Host/tests: forgets the combatant definitions, player groups, battle and sound state.</summary>
	public static void Reset() {
		Combatants = new CombatantsHandler();
		Game = new GameHandler();
		Battle = new BattleHandler();
		Music = new MusicHandler();
		Audio = new AudioHandler();
		BattleSystem = new BattleSystemSettings();
	}
}

/// <summary>The combatant definitions (ORK's project data, given by the host) and their creation.</summary>
public class CombatantsHandler {
	private readonly Dictionary<int, CombatantDefinition> definitions = new Dictionary<int, CombatantDefinition>();

	/// <summary>Host: defines combatant id, spawned from prefab, its statuses starting at baseValues
	/// (one per status, 12 for this game). The prefab gets a CombatantComponent, so every copy of it
	/// the scene makes is a combatant of this kind. Set the returned definition's fields for more.</summary>
	public CombatantDefinition Define(int id, UnityEngine.GameObject prefab, params int[] baseValues) {
		CombatantDefinition definition = new CombatantDefinition(id, prefab, baseValues);
		definitions[id] = definition;
		Behaviours.CombatantComponent component = prefab.GetComponent<Behaviours.CombatantComponent>();
		if (component == null) {
			component = prefab.AddComponent<Behaviours.CombatantComponent>();
		}
		component.combatant = new Combatant(definition);
		return definition;
	}

	/// <summary>A new combatant of the defined kind, initialised, joined to group when one is given.</summary>
	public Combatant Create(int id, Group group) {
		CombatantDefinition definition;
		if (!definitions.TryGetValue(id, out definition)) {
			throw new ArgumentException("ORK: no combatant defined with id " + id);
		}
		Combatant combatant = new Combatant(definition);
		if (group != null) {
			group.Join(combatant);
		}
		return combatant;
	}
}

public class Group {
	public readonly int TeamID;
	public readonly List<Combatant> Members = new List<Combatant>();

	public Group(int teamID) {
		TeamID = teamID;
	}

	/// <summary>Adds the combatant, taking it out of the group it was in.</summary>
	public void Join(Combatant combatant) {
		if (combatant.Group == this) {
			return;
		}
		if (combatant.Group != null) {
			combatant.Group.Leave(combatant, false);
		}
		Members.Add(combatant);
		combatant.Group = this;
	}

	public void Leave(Combatant combatant, bool flag) {
		if (combatant != null && Members.Remove(combatant)) {
			combatant.Group = null;
		}
	}
}

public class GameHandler {
	public readonly PlayerHandler PlayerHandler = new PlayerHandler();
}

public class PlayerHandler {
	private readonly Dictionary<int, Group> groups = new Dictionary<int, Group>();

	/// <summary>The player group with this id, made on first use (team 0, the player's team).</summary>
	public Group GetGroup(int id) {
		Group group;
		if (!groups.TryGetValue(id, out group)) {
			group = new Group(0);
			groups[id] = group;
		}
		return group;
	}
}

public enum BattleOutcome {
	None,
	Victory,
	Defeat,
	Flee,
	Draw,
}

/// <summary>The running battle: started by BattleComponent.StartGroup, ended by EndBattle.</summary>
public class BattleHandler {
	public bool InBattle;
	public bool BattleEnd;
	public BattleOutcome Outcome = BattleOutcome.None;
	/// <summary>The enemy group of the running or last battle.</summary>
	public Group Enemies;
	internal Action finished;

	/// <summary>Ends the running battle with outcome (nothing happens outside a battle).</summary>
	public void EndBattle(BattleOutcome outcome) {
		if (!InBattle) {
			return;
		}
		InBattle = false;
		BattleEnd = true;
		Outcome = outcome;
		Action callback = finished;
		finished = null;
		if (callback != null) {
			callback();
		}
	}
}

public class MusicHandler {
	public bool Playing;

	public void Play() {
		Playing = true;
	}

	public void Stop() {
		Playing = false;
	}
}

public class AudioHandler {
	public bool Playing;

	public void Play() {
		Playing = true;
	}
}

public class BattleSystemSettings {
	public readonly TurnBasedSettings turnBased = new TurnBasedSettings();
}

public class TurnBasedSettings {
	public bool dynamicCombat;
}

}
