/*
 * Runs whole fight scenarios through the game's scenes and checks the battle, the saved progress
 * in PlayerPrefs and the printed output. Each test starts with Game.Fresh, loads a level through
 * Level, places birds with Place and drops the cage with Drop. It then advances the engine clock
 * with EngineHost.Run or Step. Drop sends its messages to the "Boxy" and "lvl" objects that the
 * loaded level provides, so Level must come first. Hero looks up the hero clone by name. Static
 * game fields such as main.score_tmp are not cleared by Fresh, so a test that depends on them sets
 * them itself.
 */
using MadLevelManager;
using ORKFramework;
using ORKFramework.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
	/// <summary>ORK combatant ids of the birds (example/Scenes.cs).</summary>
	internal const int Chkn = 2, Soos = 3, Deek = 4, Crow = 5, Eagle = 6, Canary = 7, Hornbill = 8;

	/// <summary>Level n on saved progress (no first-run seeding), with its first frame.</summary>
	internal static lvl_Adap Level(int n)
	{
		// Set before Game.Load so the key is already saved when the scene's first frame runs;
		// LevelTests deletes it to check that compute_Level writes it back as 1.
		PlayerPrefs.SetInt("First time", 1);
		Game.Load("lvl " + n);
		return Game.Find<lvl_Adap>("lvl");
	}

	/// <summary>A bird of the level's kind (its ORK prefab) put at a point.</summary>
	internal static GameObject Place(int id, Vector3 at)
	{
		// Creates an ORK combatant only to reach its definition's prefab, then clones that prefab
		// with no rotation; the cast is needed because Object.Instantiate returns Object.
		return (GameObject)Object.Instantiate(ORK.Combatants.Create(id, null).Definition.prefab, at, Quaternion.identity);
	}

	/// <summary>One frame for the birds to see the cage, then the cage-drop animation's events.</summary>
	internal static void Drop(int score)
	{
		// The cage is stopped before "Fighting" carries the score; the first test reads that same
		// 100 back as war.lvl_score.
		EngineHost.Step();
		GameObject.Find("Boxy").SendMessage("stop_navigation");
		GameObject.Find("lvl").SendMessage("Fighting", score);
	}

	/// <summary>
	/// If no object named "Hero_man_1(Clone)" is in the scene, GameObject.Find gives null and this
	/// call throws.
	/// </summary>
	static Combatant Hero() { return GameObject.Find("Hero_man_1(Clone)").GetComponent<CombatantComponent>().combatant; }

	/// <summary>ORK's battle: every enemy's health to 0.</summary>
	static void DefeatEnemies()
	{
		// ToArray takes a snapshot, so the loop does not walk a member list that may change as
		// enemies reach 0 health.
		foreach (Combatant e in ORK.Battle.Enemies.Members.ToArray())
			e.Status[Scenes.Health].SetValue(0, true, true, true, false, true, true);
		// The step lets the game react to the deaths before the test checks the result panel.
		EngineHost.Step();
	}

	[Fact]
	public void CaughtBirdsFightTheSavedHeroWhoSavesEachChangeAndLosesWhenHisHealthIsGone()
	{
		Game.Fresh();
		// A static field that Fresh leaves alone; it is zeroed so the check after the loss, that
		// it is still 0, means something.
		main.score_tmp = 0;
		PlayerPrefs.SetString("Hero_Name", "Zed");
		PlayerPrefs.SetInt("Hero_Exp", 10);
		PlayerPrefs.SetInt("Hero_Mony", 700);
		PlayerPrefs.SetInt("Hero_Status_Extra4", 5);
		lvl_Adap lvl = Level(1);
		lvl.pet = new[] { ORK.Combatants.Create(Soos, null).Definition.prefab };
		lvl.pet_spawn_point = new[] { new GameObject("pet_spot").transform };
		// Two chickens sit under the cage at the origin, and a Soos waits 20 units away on x; the
		// far bird keeps its "Birds" tag and heads to (0, 0, 40) instead of joining the fight.
		GameObject c1 = Place(Chkn, Vector3.zero), c2 = Place(Chkn, Vector3.zero), away = Place(Soos, new Vector3(20f, 0f, 0f));
		Drop(100);
		Fight_Control war = Game.Find<Fight_Control>("lvl_war");
		Assert.Equal("Enemy", c1.tag);
		Assert.Equal("Birds", away.tag);
		Assert.Equal(new Vector3(0f, 0f, 40f), away.GetComponent<NavMeshAgent>().destination);
		Assert.Equal(new[] { c1, c2 }, new[] { war.enemy[0], war.enemy[1] });
		// The two chickens make 60; after c1 is set to 10 below, the total is 40, so each chicken
		// holds 30 (10 + 30).
		Assert.Equal(60, war.cur_enemy_total_health);
		Combatant hero = Hero();
		Assert.Equal("Zed", hero.GetName());
		Assert.Equal(25, hero.Status[Scenes.Attack].GetValue());
		Assert.Equal(10, hero.Status[Scenes.Experience].GetValue());
		Assert.Equal(700, hero.Inventory.GetMoney(0));
		Assert.Equal(120, war.cur_aliance_total_health);
		GameObject pet = GameObject.FindWithTag("pet");
		Assert.Equal(new[] { GameObject.Find("Hero_man_1(Clone)"), pet }, new[] { war.Aliance[0], war.Aliance[1] });
		Assert.Equal(2, war.aliance_count);
		Assert.DoesNotContain("active agent", Game.Printed);
		Assert.Equal(new Vector3(0f, 0f, -4f), pet.transform.position);
		Assert.Equal(1, pet.GetComponent<CombatantComponent>().combatant.Group.TeamID);

		// The fight starts between 2.9 and 3.1 seconds after the drop, and ORK's battle starts
		// between 4.9 and 5.1 seconds, which is why the other tests run 5.1 seconds before
		// defeating the enemies.
		EngineHost.Run(2.9f);
		Assert.False(war.war_start);
		EngineHost.Run(0.2f);
		Assert.True(war.war_start);
		Assert.Equal(100, war.lvl_score);
		EngineHost.Run(1.8f);
		Assert.False(ORK.Battle.InBattle);
		EngineHost.Run(0.2f);
		Assert.True(ORK.Battle.InBattle);
		Assert.True(main.in_battle);
		Assert.Equal(2, ORK.Battle.Enemies.Members.Count);
		Assert.False(c1.GetComponent<NavMeshAgent>().enabled);

		// ORK's battle: the hero gains experience (a level up), a bird is hit, then the hero falls.
		hero.Status[Scenes.Experience].SetValue(30, true, true, true, true, true, true);
		Assert.Equal(2, PlayerPrefs.GetInt("Hero_level"));
		Assert.Equal(25, PlayerPrefs.GetInt("Hero_Status_4"));
		Assert.Equal(26, PlayerPrefs.GetInt("Hero_Status_11"));
		Assert.Equal(" EXP : 30 / 60", Game.Find<Text>("Hero_detail/exp").text);
		Assert.Equal(" MP : 100 / 100", Game.Find<Text>("Hero_detail/mp").text);
		Assert.Equal(100, main.Hero_Mxmp);
		// Hero_Exp is cleared and change_exp writes it back as 30, which shows the saved value is
		// copied from the hero's current experience.
		PlayerPrefs.SetInt("Hero_Exp", 0);
		lvl.change_exp();
		Assert.Equal(30, PlayerPrefs.GetInt("Hero_Exp"));
		c1.GetComponent<CombatantComponent>().combatant.Status[Scenes.Health].SetValue(10, true, true, true, false, true, true);
		Assert.Equal(40, war.cur_enemy_total_health);
		// 50 damage takes the hero from 120 to 70, and the alliance total falls by the same 50;
		// the next 70 damage empties his health.
		lvl.Hero_take_dmage(50);
		Assert.Equal(70, hero.Status[Scenes.Health].GetValue());
		Assert.Equal(70, war.cur_aliance_total_health);
		Assert.False(GameObject.Find("tip1"));
		lvl.Hero_take_dmage(70);
		// The loss only shows after this frame: the tip appears, and no star or next-level button
		// is shown.
		EngineHost.Step();
		Assert.False(war.war_start);
		Assert.True(GameObject.Find("tip1"));
		Assert.False(GameObject.Find("star_1"));
		Assert.False(GameObject.Find("go_2next_lvl"));
		Assert.Equal(0, main.score_tmp);
		Assert.False(MadLevelProfile.IsCompleted("lvl 1"));

		// The battle buttons, then leaving the level mid-battle ends it as a draw.
		new GameObject("end").AddComponent<end_battle_script>().End_btl();
		Assert.Equal(BattleOutcome.Flee, ORK.Battle.Outcome);
		lvl.dotst();
		Assert.True(ORK.Battle.InBattle);
		new GameObject("auto").AddComponent<auto_fight>().auto();
		Assert.True(ORK.BattleSystem.turnBased.dynamicCombat);
		// Leaving for another scene mid-battle ends ORK's battle as a draw.
		Game.Load("lvl_select_multi");
		Assert.Equal(BattleOutcome.Draw, ORK.Battle.Outcome);
		Assert.Empty(EngineHost.errors);
		// With the level left, an experience change no longer reaches the saved Hero_Exp, which
		// stays 0.
		PlayerPrefs.SetInt("Hero_Exp", 0);
		hero.Status[Scenes.Experience].SetValue(40, true, true, true, true, true, true);
		Assert.Equal(0, PlayerPrefs.GetInt("Hero_Exp"));
	}

	[Fact]
	public void DefeatingTwoCaughtChickensInLevelOneGivesOneStarAndSavesTheScore()
	{
		Game.Fresh();
		Level(1);
		Place(Chkn, Vector3.zero);
		Place(Chkn, Vector3.zero);
		Drop(100);
		// 5.1 seconds is past the battle start seen in the first test, so there are enemies to
		// defeat.
		EngineHost.Run(5.1f);
		DefeatEnemies();
		Assert.True(GameObject.Find("Toggle_scr_panel"));
		Assert.True(GameObject.Find("star_1"));
		Assert.False(GameObject.Find("star_2"));
		Assert.True(GameObject.Find("go_2next_lvl"));
		Assert.False(GameObject.Find("tip1"));
		Assert.True(MadLevelProfile.IsCompleted("lvl 1"));
		Assert.True(MadLevelProfile.GetLevelBoolean("lvl 1", "star_1"));
		Assert.False(MadLevelProfile.GetLevelBoolean("lvl 1", "star_2"));
		Assert.Equal(100, MadLevelProfile.GetLevelInteger("lvl 1", "score"));
		Assert.Equal(100, PlayerPrefs.GetInt("High Score"));
		Assert.Equal(100, PlayerPrefs.GetInt("total_score"));
		Assert.Equal(" Total Score = 100", Game.Find<Text>("Hero_detail/score").text);
		// Ending ORK's battle and gaining experience afterwards must not add the level score to
		// total_score again.
		ORK.Battle.EndBattle(BattleOutcome.Victory);
		Hero().Status[Scenes.Experience].SetValue(40, true, true, true, true, true, true);
		Assert.Equal(100, PlayerPrefs.GetInt("total_score"));
		// Fresh leaves the game service disconnected, so no achievement line is printed.
		Assert.DoesNotContain("achievement", Game.Printed);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void AWinCountsEachKindOfDefeatedBirdOnce()
	{
		Game.Fresh();
		// Set after Fresh, which clears it, so achievements are printed this time.
		UM_GameServiceManager.ConnectedForTests = true;
		Level(3);
		foreach (int id in new[] { Soos, Chkn, Deek, Crow, Eagle, Canary, Hornbill }) Place(id, Vector3.zero);
		Drop(100);
		EngineHost.Run(5.1f);
		Assert.Equal(7, ORK.Battle.Enemies.Members.Count);
		DefeatEnemies();
		EngineHost.Run(0.5f);
		// Level 3: one soos, one chkn and one Deek give 1 star (a second chkn or Deek would give 2).
		Assert.True(GameObject.Find("star_1"));
		Assert.False(GameObject.Find("star_2"));
		Assert.Equal(100, PlayerPrefs.GetInt("total_score"));
		foreach (string a in new[] { "First_Crow", "First_Eagle", "First_Toucan", "First_Canary" })
			Assert.Contains("unlock achievement " + a + "\n", Game.Printed.Replace("\r", ""));
		Assert.DoesNotContain("Tow_Crow", Game.Printed);
	}

	[Fact]
	public void TheResultKeepsTheBestScoreAndEarnedStarsAndSendsAchievementsOnlyWhileSignedIn()
	{
		Game.Fresh();
		lvl_Adap lvl = Level(1);
		Place(Chkn, Vector3.zero);
		Drop(100);
		EngineHost.Run(5.1f);

		// score_tmp matches the score passed to do_compute in each call.
		main.score_tmp = 200;
		lvl.do_compute(1, 0, 4, 0, 1, 0, 0, 0, 4, 200, 0, 0, 1);
		Assert.True(GameObject.Find("star_3"));
		Assert.True(MadLevelProfile.GetLevelBoolean("lvl 1", "star_3"));
		Assert.DoesNotContain("achievement", Game.Printed);

		// Connecting only now shows that the first result printed nothing while signed out.
		UM_GameServiceManager.ConnectedForTests = true;
		main.score_tmp = 80;
		lvl.do_compute(1, 0, 2, 0, 2, 1, 1, 1, 2, 80, 0, 0, 1);
		Assert.True(MadLevelProfile.GetLevelBoolean("lvl 1", "star_3"));
		// The lower 80 leaves the best score of 200 in the level and in High Score, but
		// total_score adds both results: 200 + 80 = 280.
		Assert.Equal(200, MadLevelProfile.GetLevelInteger("lvl 1", "score"));
		Assert.Equal(200, PlayerPrefs.GetInt("High Score"));
		Assert.Equal(280, PlayerPrefs.GetInt("total_score"));
		foreach (string a in new[] { "Tow_Crow", "First_Eagle", "First_Toucan", "First_Canary" }) Assert.Contains(a, Game.Printed);
		Assert.DoesNotContain("First_Crow", Game.Printed);

		// A result that earns no star shows the tip, hides the next-level button and leaves
		// total_score at 280.
		lvl.do_compute(1, 0, 1, 0, 0, 0, 0, 0, 1, 80, 0, 0, 1);
		Assert.False(GameObject.Find("go_2next_lvl"));
		Assert.True(GameObject.Find("tip1"));
		Assert.Equal(280, PlayerPrefs.GetInt("total_score"));
	}
}
