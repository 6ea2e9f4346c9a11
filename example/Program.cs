// Starts the game and plays one session as a player would, doing the host's part: Unity's player loop,
// the scenes (Scenes.cs), clicks, the cage-drop animation's events and ORK's battle turns.
using System;
using System.Collections.Generic;
using MadLevelManager;
using ORKFramework;
using ORKFramework.Behaviours;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one scripted session by alternating host actions with EngineHost.Run steps: it loads
/// "main", taps the food, opens the level map, enters "lvl 1", lets birds gather, drops the cage,
/// fights and reads the result before returning to the start screen. Scenes.Install must run before
/// the first load so every scene gets its objects. Between steps, state is read only through
/// GameObject.Find and main's static fields, so each check waits until enough frames have run for
/// the scripts to act.
/// </summary>
public static class Program
{
	/// <summary>The int the cage-drop animation's event hands to lvl_Adap.Fighting.</summary>
	const int CageDropScore = 100;

	/// <summary>
	/// A missing object or Text component makes this throw, since Find returns null and
	/// GetComponent is called on it.
	/// </summary>
	static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	static void Say(string line) { Console.WriteLine("> " + line); }

	/// <summary>Plays on for the given seconds; when the second tutorial pauses the game, the player reads
	/// it and taps its button.</summary>
	static void Play(float seconds)
	{
		EngineHost.Run(seconds);
		// Only level 1 lays F_Tuttorial, so in other scenes this returns right after running the
		// frames.
		if (!GameObject.Find("F_Tuttorial")) return;
		Say("Tutorial: the game pauses to explain the fight; OK");
		// Hiding the panel stops the check above from firing again on the next Play call.
		GameObject.Find("F_Tuttorial").SetActive(false);
		GameObject.Find("tutorial").GetComponent<Tut>().save_tut();
	}

	public static void Main()
	{
		Scenes.Install();
		// A fixed seed makes every draw from UnityEngine.Random repeat from run to run.
		UnityEngine.Random.InitState(7);
		Application.LoadLevel("main");
		// One second of frames lets the laid scene's scripts start before main.first_time is read.
		EngineHost.Run(1f);
		Say(main.first_time ? "First run: new progress" : "Saved progress loaded");
		ShowStart();

		Say("Tap the food sprite");
		EngineHost.MouseDownOn(GameObject.Find("Get_food"));
		// One step lets the click take effect; getFoodCash is laid inactive, so finding it means
		// the purchase turned it on.
		EngineHost.Step();
		Say(GameObject.Find("getFoodCash") ? "Food bought" : "Not enough coins for food");
		ShowStart();

		GameObject.Find("main").GetComponent<main>().Load_level_select();
		EngineHost.Run(0.5f);
		Say("Level map: " + TextOf("hiscore").Replace("\n", " "));

		// The build index of "lvl 1" is looked up by name in the scene list.
		GameObject.Find("levels").GetComponent<loadlvl>().LoadScene(Application.sceneNames.IndexOf("lvl 1"));
		EngineHost.Run(0.5f);
		Say("Level " + main.cur_lvl_num + ": " + TextOf("to_win"));
		Say(TextOf("hint"));

		// Twelve seconds give the spawners time to send birds toward the food.
		EngineHost.Run(12f);
		List<mynav> birds = new List<mynav>();
		foreach (GameObject go in EngineHost.SceneObjects())
			if (go.activeInHierarchy && go.GetComponent<mynav>() != null) birds.Add(go.GetComponent<mynav>());
		// catched is the answer each mynav last computed while the cage was still up.
		Say(birds.Count + " birds came, " + birds.FindAll(b => b.catched).Count + " stand under the cage");

		Say("The cage drops");
		// These two messages replay the cage animation's events in order: Boxy's stop_navigation
		// first, then Fighting on lvl with CageDropScore.
		GameObject.Find("Boxy").SendMessage("stop_navigation");
		GameObject.Find("lvl").SendMessage("Fighting", CageDropScore);
		// The wait lets the fight set up, and the level-1 tutorial is answered inside Play.
		Play(5.5f);
		Say(main.in_battle ? "The battle starts against " + ORK.Battle.Enemies.Members.Count + " birds" : "No battle");
		Battle();
		// One more second lets the result panel and its stars appear after the battle.
		Play(1f);

		int stars = 0;
		// Each star object is laid inactive, so each one found counts as earned.
		foreach (string star in new[] { "star_1", "star_2", "star_3" }) if (GameObject.Find(star)) stars++;
		Say("Result: " + stars + " stars, score " + main.score + ", total score " + PlayerPrefs.GetInt("total_score")
			+ (GameObject.Find("go_2next_lvl") ? ", next level open" : "") + (GameObject.Find("tip1") ? ", tip shown" : ""));
		Say("Hero " + TextOf("Hero_detail/name") + "," + TextOf("Hero_detail/level") + "," + TextOf("Hero_detail/exp")
			+ "," + TextOf("Hero_detail/coins"));

		GameObject.Find("main").GetComponent<main>().Load_Start_Scene();
		EngineHost.Run(0.5f);
		ShowStart();
	}

	static void ShowStart()
	{
		// Only the start screen lays these objects, so this is called only while "main" is loaded.
		Say("Coins " + GameObject.Find("mycash").GetComponent<MadText>().text
			+ ", diamonds " + GameObject.Find("diam").GetComponent<MadText>().text
			+ ", food " + GameObject.Find("Food_Slider").GetComponent<Slider>().value
			+ ", hero" + TextOf("Hero_init/name") + "," + TextOf("Hero_init/level"));
	}

	/// <summary>ORK's battle, turn by turn: the hero strikes the first standing bird, each standing bird
	/// strikes the hero; a defeated bird gives the hero half its health as experience.</summary>
	static void Battle()
	{
		Combatant hero = GameObject.Find("Hero_man_1(Clone)").GetComponent<CombatantComponent>().combatant;
		while (ORK.Battle.InBattle)
		{
			// The first bird with health above zero is the target; when none is left, the battle
			// is closed as a victory.
			Combatant target = ORK.Battle.Enemies.Members.Find(e => e.Status[Scenes.Health].GetValue() > 0);
			if (target == null)
			{
				ORK.Battle.EndBattle(BattleOutcome.Victory);
				break;
			}
			StatusValue health = target.Status[Scenes.Health];
			// For example, a bird at 30 health struck by an attack of 20 drops to 10, then to -10
			// on the next turn.
			health.SetValue(health.GetValue() - hero.Status[Scenes.Attack].GetValue(), true, true, true, false, true, true);
			Say(hero.GetName() + " hits " + target.GetName() + ": " + health.GetValue() + " health left");
			if (health.GetValue() <= 0)
			{
				StatusValue exp = hero.Status[Scenes.Experience];
				// The base value is read because current health is now zero or below; a base of 30
				// gives 15 experience.
				exp.SetValue(exp.GetValue() + health.GetBaseValue() / 2, true, true, true, true, true, true);
			}
			// The loop runs over a snapshot, so changes to the member list during the strikes do
			// not break it.
			foreach (Combatant enemy in ORK.Battle.Enemies.Members.ToArray())
			{
				// Defeated birds, including the one just struck down, do not strike back.
				if (enemy.Status[Scenes.Health].GetValue() <= 0) continue;
				StatusValue hp = hero.Status[Scenes.Health];
				hp.SetValue(hp.GetValue() - enemy.Status[Scenes.Attack].GetValue(), true, true, true, false, true, true);
			}
			if (hero.Status[Scenes.Health].GetValue() <= 0)
			{
				Say(hero.GetName() + " falls");
				ORK.Battle.EndBattle(BattleOutcome.Defeat);
			}
			// Each turn runs half a second of frames, which also lets a paused tutorial be
			// answered.
			Play(0.5f);
		}
	}
}
