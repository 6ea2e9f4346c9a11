/*
 * Checks the level's behaviour around the fight: the goal and hint texts, the catch area sized
 * from the saved food and which birds the cage catches. It also covers the spawner caps, the
 * second tutorial's pause, the gold and collectible payouts, and each level's star rule. Each test
 * starts with Game.Fresh and reuses FightTests' Level, Place and Drop helpers, then advances
 * frames with EngineHost.Step or Run. Where a test needs static switches such as SpawnGold.spwan
 * or main.feehh_toom, it sets them before the scene's first frame.
 */
using MadLevelManager;
using ORKFramework;
using ORKFramework.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Counts the scene objects that carry the tag right now.
	/// </summary>
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	[Fact]
	public void ALevelShowsItsGoalSizesTheCatchAreaFromTheFoodAndCatchesTheBirdsUnderTheCage()
	{
		Game.Fresh();
		SpawnGold.spwan = true;
		main.feehh_toom = true;
		// A fixed seed makes the spawning repeatable from run to run; the bird count below still
		// allows 2 or 3.
		Random.InitState(3);
		// A saved food amount of 50 gives the catch area a 1.5 x/z scale here; at 0 food below,
		// the scale is 1 and the food panel appears.
		PlayerPrefs.SetFloat("toaom", 50f);
		lvl_Adap lvl = FightTests.Level(1);
		Assert.Equal("Catch and defeat 2 Birds or more to win", Game.Find<Text>("to_win").text);
		Assert.Equal("Hint : To Catch Birds Press a green button or shake your device or pull the rope ", Game.Find<Text>("hint").text);
		GameObject toom = GameObject.Find("toom");
		Assert.Equal(new Vector3(1.5f, 0.3f, 1.5f), toom.transform.localScale);
		Assert.False(GameObject.Find("Fill_Food_panel"));

		EngineHost.Run(6f);
		Assert.InRange(Count("Birds"), 2, 3);
		mynav first = GameObject.FindGameObjectsWithTag("Birds")[0].GetComponent<mynav>();
		// The first spawned bird heads for the cage's position and counts as caught.
		Assert.Equal(toom.transform.position, first.GetComponent<NavMeshAgent>().destination);
		Assert.True(first.catched);
		Assert.False(GameObject.Find("Toggle_scr_panel"));

		// Level distance within radius 1 x scale 1.5: a bird high above the edge is in, one just past it is out.
		mynav inside = FightTests.Place(FightTests.Soos, new Vector3(1.45f, 3f, 0f)).GetComponent<mynav>();
		mynav outside = FightTests.Place(FightTests.Soos, new Vector3(0f, 0f, 1.7f)).GetComponent<mynav>();
		// Taken before the drop so the count after it can show that caught birds only change tag
		// from "Birds" to "Enemy".
		int birds = Count("Birds");
		FightTests.Drop(100);
		Assert.True(inside.catched);
		Assert.False(outside.catched);
		Assert.Equal("Enemy", inside.tag);
		EngineHost.Run(4f);
		Assert.False(outside.catched);
		Assert.True(inside.catched);
		Assert.Equal(birds, Count("Birds") + Count("Enemy"));

		main.toaom = 0f;
		lvl.change_toom_scale();
		Assert.Equal(1f, toom.transform.localScale.x);
		Assert.True(GameObject.Find("Fill_Food_panel"));
		lvl.toggle_score();
		// The score panel shows only after a frame has run.
		EngineHost.Step();
		Assert.True(GameObject.Find("scr_panel"));
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void SpawnersStopAtTheirCapsAndOnceACanaryCame()
	{
		Game.Fresh();
		SpawnGold.spwan = SpawnBad.spwan = true;
		main.feehh_toom = true;
		// Application.LoadLevel is used instead of Game.Load, which would run the first frame at
		// once, so the spawner fields below are set before Start.
		Application.LoadLevel("lvl 7");
		SpawnGold gold = Game.Find<SpawnGold>("spawners");
		SpawnBad bad = Game.Find<SpawnBad>("spawners");
		gold.maxbird = 2;
		// A chained assignment sets all six timings to 0.2 seconds so spawns come quickly.
		gold.spawn_delay = gold.spawn_min = gold.spawn_max = bad.spawn_delay = bad.spawn_min = bad.spawn_max = 0.2f;
		EngineHost.Step();
		Assert.Equal("Try to Catch and defeat 1 Crow or more to win", Game.Find<Text>("to_win").text);
		Assert.True(GameObject.Find("Fill_Food_panel"));
		Assert.True(GameObject.Find("Fill_Food_text").GetComponent<MadAnimScale>().enabled);
		EngineHost.Run(2f);
		// The gold spawner stops at its cap of 2.
		Assert.Equal(2, Count("Birds"));
		Assert.Equal(3, Count("Bad_Bird"));

		gold.maxbird = bad.maxbird = 10;
		gold.items = new[] { ORK.Combatants.Create(FightTests.Canary, null).Definition.prefab };
		// Steps at most 20 frames waiting for the canary clone, so the loop cannot hang; if the
		// canary never comes, the asserts below fail.
		for (int i = 0; i < 20 && !GameObject.Find("Canary1(Clone)"); i++) EngineHost.Step();
		Assert.True(main.nomorecanary);
		int crows = Count("Bad_Bird");
		EngineHost.Run(2f);
		Assert.Equal(1, Count("Extra"));
		// Over 2 more seconds exactly one "Extra" bird exists and the crow count stays put.
		Assert.Equal(crows, Count("Bad_Bird"));
	}

	[Fact]
	public void TheSecondTutorialPausesTheGame8point8SecondsAfterTheDropUntilSaved()
	{
		Game.Fresh();
		FightTests.Level(1);
		Assert.True(GameObject.Find("Tuttorial"));
		Assert.True(GameObject.Find("fngr"));
		// The cage is stopped without "Fighting", so the tutorial's timer runs as if after a drop.
		GameObject.Find("Boxy").SendMessage("stop_navigation");
		// The pause lands between 8.7 and 8.9 seconds: the game is still running at 8.7, and both
		// the panel and timeScale 0 are in place by 8.9.
		EngineHost.Run(8.7f);
		Assert.False(GameObject.Find("F_Tuttorial"));
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Run(0.2f);
		Assert.True(GameObject.Find("F_Tuttorial"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(GameObject.Find("zr1") || GameObject.Find("zr2") || GameObject.Find("zr3"));

		// save_tut resumes time, saves "tuto" as 1 and shows the three zr objects.
		Game.Find<Tut>("tutorial").save_tut();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("tuto"));
		Assert.True(GameObject.Find("zr1") && GameObject.Find("zr2") && GameObject.Find("zr3"));
		EngineHost.Run(1f);
		Assert.Equal(1f, Time.timeScale);
		// With "tuto" saved, a reload of level 1 shows no tutorial objects even after 10 seconds.
		Game.Load("lvl 1");
		GameObject.Find("Boxy").SendMessage("stop_navigation");
		EngineHost.Run(10f);
		Assert.False(GameObject.Find("Tuttorial"));
		Assert.False(GameObject.Find("F_Tuttorial"));
		Assert.False(GameObject.Find("fngr"));
	}

	[Fact]
	public void GoldLandingOnTheGroundAndCollectiblesPayTheHeroOnce()
	{
		Game.Fresh();
		// The saved 500 is not in the hero's inventory, which reads 0 below, but the saved total
		// becomes 550 after the 50 coins.
		PlayerPrefs.SetInt("Hero_Mony", 500);
		FightTests.Level(1);
		new GameObject("tt").transform.position = new Vector3(3f, 0f, 3f);
		// tstme places the hero at the "tt" object's (3, 0, 3), as the next assert checks.
		new GameObject("hero_bits").AddComponent<tstme>();
		EngineHost.Step();
		GameObject hero = GameObject.Find("Hero_man_1(Clone)");
		Assert.Equal(new Vector3(3f, 0f, 3f), hero.transform.position);
		Combatant h = hero.GetComponent<CombatantComponent>().combatant;

		add_gold_to_player gold = new GameObject("gold").AddComponent<add_gold_to_player>();
		gold.value = 50;
		// A collision with "Rock" pays nothing; "Terrain_4" pays the 50, and the "Plane" hit after
		// it pays no more.
		gold.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock")));
		Assert.Equal(0, h.Inventory.GetMoney(0));
		gold.SendMessage("OnCollisionEnter", new Collision(new GameObject("Terrain_4")));
		gold.SendMessage("OnCollisionEnter", new Collision(new GameObject("Plane")));
		Assert.Equal(50, h.Inventory.GetMoney(0));
		Assert.Equal(550, PlayerPrefs.GetInt("Hero_Mony"));
		Assert.Equal(" Coins = 550 $", Game.Find<Text>("Hero_detail/coins").text);

		tsst bit = new GameObject("bit").AddComponent<tsst>();
		// Over the two calls the hero's money rises from 50 to 138.
		bit.collect();
		bit.collect();
		Assert.Equal(138, h.Inventory.GetMoney(0));
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void EachLevelGivesStarsByItsOwnRule()
	{
		Game.Fresh();
		lvl_Adap lvl = FightTests.Level(1);
		// Names the counts compute_Level takes by position; the sixth count is held at 0 and the
		// last three at 0, 0 and 1.
		int Stars(int level, int soos = 0, int chkn = 0, int deek = 0, int crow = 0, int saqer = 0, int horn = 0, int birds = 0, int score = 0)
		{
			return lvl.compute_Level(level, soos, chkn, deek, crow, saqer, 0, horn, birds, score, 0, 0, 1);
		}
		// Deleted so the next assert shows that compute_Level saves it as 1.
		PlayerPrefs.DeleteKey("First time");
		Assert.Equal(new[] { 3, 2, 1 }, new[] { Stars(1, birds: 4), Stars(1, birds: 3), Stars(1, birds: 2) });
		Assert.Equal(1, PlayerPrefs.GetInt("First time"));
		Assert.False(GameObject.Find("tip1"));
		Assert.Equal(0, Stars(1, birds: 1));
		Assert.True(GameObject.Find("tip1"));
		// The tip is hidden so the level 2 failure must show it again.
		GameObject.Find("tip1").SetActive(false);
		Assert.Equal(new[] { 3, 2, 1 }, new[] { Stars(2, chkn: 3), Stars(2, chkn: 2, soos: 2), Stars(2, chkn: 2, soos: 1) });
		Assert.Equal(0, Stars(2, chkn: 1, soos: 5));
		Assert.True(GameObject.Find("tip1"));
		// Level 3 needs at least one Soos: three chickens and three Deeks without one give 0
		// stars.
		Assert.Equal(new[] { 3, 3, 2, 1, 0, 0 }, new[] { Stars(3, 1, 3, 1), Stars(3, 1, 1, 3), Stars(3, 1, 2, 2), Stars(3, 1, 1, 1),
			Stars(3, 0, 3, 3), Stars(3, 1, 0, 1) });
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { Stars(4, deek: 3), Stars(4, deek: 2, birds: 4), Stars(4, deek: 2, birds: 3), Stars(4, deek: 1, birds: 9) });
		// Level 5 uses only the score: 200 or more gives 3 stars, 150 to 199 gives 2, 120 to 149
		// gives 1, and 119 gives 0.
		Assert.Equal(new[] { 3, 2, 2, 1, 1, 0 }, new[] { Stars(5, score: 200), Stars(5, score: 199), Stars(5, score: 150), Stars(5, score: 149),
			Stars(5, score: 120), Stars(5, score: 119) });
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { Stars(6, birds: 8), Stars(6, birds: 7), Stars(6, birds: 6), Stars(6, birds: 5) });
		Assert.Equal(new[] { 3, 3, 2, 1, 0 }, new[] { Stars(7, crow: 1, birds: 4), Stars(7, crow: 2, birds: 2), Stars(7, crow: 1, birds: 3),
			Stars(7, crow: 1, birds: 2), Stars(7, saqer: 1, horn: 1, birds: 9) });
		Assert.Equal(new[] { 3, 3, 2, 1, 0 }, new[] { Stars(8, saqer: 1, birds: 4), Stars(8, saqer: 2, birds: 2), Stars(8, saqer: 1, birds: 3),
			Stars(8, saqer: 1, birds: 1), Stars(8, crow: 1, horn: 1, birds: 9) });
		Assert.Equal(new[] { 3, 3, 2, 1, 0 }, new[] { Stars(9, horn: 1, birds: 4), Stars(9, horn: 2, birds: 2), Stars(9, horn: 1, birds: 3),
			Stars(9, horn: 1, birds: 1), Stars(9, crow: 1, saqer: 1, birds: 9) });
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { Stars(10, soos: 7), Stars(10, soos: 6), Stars(10, soos: 5), Stars(10, soos: 4, birds: 9) });
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { Stars(11, chkn: 4), Stars(11, chkn: 3, soos: 2), Stars(11, chkn: 3, soos: 1), Stars(11, chkn: 2, soos: 5) });
		// Level 12 and level 0 give 0 stars even with large counts and a score of 999.
		Assert.Equal(new[] { 0, 0 }, new[] { Stars(12, 9, 9, 9, 9, 9, 9, 9, 999), Stars(0, 9, 9, 9, 9, 9, 9, 9, 999) });
	}
}
