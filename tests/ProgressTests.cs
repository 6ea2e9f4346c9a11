/*
 * Tests how coins, food, round state and saved progress move between the static fields of main and
 * the PlayerPrefs keys. LoadWithCoins prepares the saves before a scene loads, and DirtyRound
 * spoils every round flag after it loads. AssertRoundReset then checks that a replay both charged
 * the coins and put each flag back. The later tests cover resetting all progress, the reset label,
 * and the counters and locks shown on screen.
 */
using System;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
	/// <summary>
	/// With "First time" set, the loaded scene keeps the given coins instead of a first run's 3000;
	/// the 500 → 0 and 600 → 100 sums below rely on this.
	/// </summary>
	static void LoadWithCoins(string scene, int coins)
	{
		PlayerPrefs.SetInt("First time", 1);
		PlayerPrefs.SetInt("Hero_Mony", coins);
		Game.Load(scene);
	}

	[Fact]
	public void TappingFoodWith500CoinsFillsItAndSaves()
	{
		Game.Fresh();
		LoadWithCoins("main", 500);
		MadSprite food = Game.Find<MadSprite>("Get_food");
		food.onTap(food);
		EngineHost.Step();
		// Food costs 500 coins here: 500 fills the slider and the saved "toaom" to 100 and leaves
		// 0 in both "cashy" and "Hero_Mony".
		Assert.Equal(100f, Game.Find<Slider>("Food_Slider").value);
		Assert.Equal(100f, PlayerPrefs.GetFloat("toaom"));
		Assert.Equal(0, PlayerPrefs.GetInt("cashy"));
		Assert.Equal(0, PlayerPrefs.GetInt("Hero_Mony"));
		Assert.True(GameObject.Find("getFoodCash"));
		Assert.True(Game.Find<AudioSource>("Canvas").isPlaying);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void WithoutEnoughCoinsFoodIsNotBought()
	{
		Game.Fresh();
		LoadWithCoins("main", 499);
		EngineHost.MouseDownOn(GameObject.Find("Get_food"));
		EngineHost.Step();
		// One coin short, the NoFoodCash message shows instead, food stays at 0 and the 499 coins
		// are kept.
		Assert.True(GameObject.Find("NoFoodCash"));
		Assert.False(GameObject.Find("getFoodCash"));
		Assert.Equal(0f, main.toaom);
		Assert.Equal(0f, PlayerPrefs.GetFloat("toaom"));
		Assert.Equal(499, PlayerPrefs.GetInt("Hero_Mony"));
		Assert.False(Game.Find<AudioSource>("Canvas").isPlaying);
	}

	[Fact]
	public void FoodButtonsOfLevelMapAndLevelBuyFood()
	{
		Game.Fresh();
		foreach (string scene in new[] { "lvl_select_multi", "lvl 1" })
		{
			LoadWithCoins(scene, 600);
			Game.Find<main>("main").toom_full();
			// On the level map and in a level the food button also costs 500 (600 → 100), and
			// init_level then charges 10 more (100 → 90).
			Assert.Equal(100, PlayerPrefs.GetInt("Hero_Mony"));
			Assert.True(GameObject.Find("getFoodCash"));
			Assert.True(Game.Find<AudioSource>("Canvas").isPlaying);
			Game.Find<main>("main").init_level();
			Assert.Equal(90, PlayerPrefs.GetInt("Hero_Mony"));
		}
	}

	static void DirtyRound(int coins)
	{
		// Sets every flag that a round reset touches to the opposite of its reset value, so
		// AssertRoundReset can pass only if the replay changed each one.
		main.cashy = main.Hero_Mony = coins;
		main.nomorecanary = main.count_done = main.sqr_inside = main.droped = main.woody = true;
		main.Fighting_phase = main.in_battle = true;
		main.feehh_toom = main.isup = SpawnBad.spwan = SpawnGold.spwan = false;
		PlayerPrefs.SetInt("defecult", 3);
	}

	static void AssertRoundReset(int coins)
	{
		Assert.Equal(coins, main.cashy);
		Assert.Equal(coins, PlayerPrefs.GetInt("cashy"));
		Assert.Equal(coins, PlayerPrefs.GetInt("Hero_Mony"));
		Assert.False(main.nomorecanary || main.count_done || main.sqr_inside || main.droped || main.woody);
		Assert.False(main.Fighting_phase || main.in_battle);
		Assert.True(main.feehh_toom && main.isup && SpawnBad.spwan && SpawnGold.spwan);
		Assert.Equal(3, main.defecult);
	}

	[Fact]
	public void PlayAgainChargesTenAndReloadsTheLevel()
	{
		Game.Fresh();
		Game.Load("lvl 2");
		GameObject level = GameObject.Find("lvl");
		DirtyRound(3000);
		main.play_again();
		// play_again charges 10 (3000 → 2990) and reloads lvl 2: the old "lvl" object is gone and
		// a new one is found.
		AssertRoundReset(2990);
		Assert.Equal("lvl 2", Application.loadedLevelName);
		Assert.False(level);
		Assert.True(GameObject.Find("lvl"));
	}

	[Fact]
	public void OtherReplaysChargeWithoutFloorAndResetTheRound()
	{
		Game.Fresh();
		var replays = new (Action replay, bool reloads)[] {
			(() => Game.Find<main>("main").play_again_no_static(), true),
			(() => Game.Find<main>("main").init_level(), false),
			(() => main.do_init_level(), false),
			(() => { new GameObject("reset").AddComponent<resetmy>(); EngineHost.Step(); }, false) };
		foreach (var (replay, reloads) in replays)
		{
			Game.Load("lvl 2");
			GameObject level = GameObject.Find("lvl");
			DirtyRound(5);
			replay();
			// Every replay charges the same 10 with no floor (5 → -5); only play_again_no_static
			// reloads the scene and destroys the old "lvl" object.
			AssertRoundReset(-5);
			Assert.Equal(reloads, !level);
		}
	}

	[Fact]
	public void ResetAllLevelClearsProgressAndNextStartIsAFirstRun()
	{
		Game.Fresh();
		Game.Load("main");
		MadLevelProfile.SetCompleted("lvl 1", true);
		PlayerPrefs.SetInt("Hero_Mony", 50);
		PlayerPrefs.SetInt("Hero_level", 4);
		PlayerPrefs.SetFloat("toaom", 100f);
		PlayerPrefs.SetInt("tuto", 1);
		PlayerPrefs.SetInt("gift_fb_like", 1);
		Game.Find<main>("main").Reset_All_level();
		Assert.False(MadLevelProfile.IsCompleted("lvl 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("tuto") + PlayerPrefs.GetInt("gift_fb_like"));
		Assert.Equal(1, PlayerPrefs.GetInt("Hero_level"));
		// Signed out of game services, the reset prints no achievements reset, and the next load
		// of main is a first run again, with 3000 coins and empty food.
		Assert.DoesNotContain("reset achievements", Game.Printed);
		Game.Load("main");
		Assert.True(main.first_time);
		Assert.Equal(3000, main.cashy);
		Assert.Equal(0f, Game.Find<Slider>("Food_Slider").value);
	}

	[Fact]
	public void AchievementsResetOnlyWhileSignedIn()
	{
		Game.Fresh();
		Game.Load("main");
		UM_GameServiceManager.ConnectedForTests = true;
		Game.Find<main>("main").Reset_All_level();
		Assert.Contains("Game services: reset achievements", Game.Printed);
	}

	[Fact]
	public void ResetLabelClearsTheProfileOnTapOrRKey()
	{
		Game.Fresh();
		Game.Load("main");
		MadLevelProfile.SetCompleted("lvl 1", true);
		Input.PressKey(KeyCode.R);
		EngineHost.Step();
		Assert.True(MadLevelProfile.IsCompleted("lvl 1"));
		GameObject label = GameObject.Find("reset_profile");
		// The first R press changes nothing while resetOnRKey is off; once it is switched on, a
		// new press of R clears the profile and destroys the label.
		label.GetComponent<ResetProfileScript>().resetOnRKey = true;
		Input.ReleaseKey(KeyCode.R);
		Input.PressKey(KeyCode.R);
		EngineHost.Step();
		Input.ReleaseKey(KeyCode.R);
		Assert.False(MadLevelProfile.IsCompleted("lvl 1"));
		Assert.False(label);
		EngineHost.Step();
		MadLevelProfile.SetCompleted("lvl 1", true);
		MadSprite s = Game.Find<MadSprite>("reset_profile");
		s.onTap(s);
		Assert.False(MadLevelProfile.IsCompleted("lvl 1"));
		Assert.Equal("main", Application.loadedLevelName);
	}

	static string Label(string name) { return Game.Find<MadText>(name).text; }

	[Fact]
	public void CountersShowCoinsDiamondsEggsAndTotalScore()
	{
		Game.Fresh();
		Game.Load("main");
		main.cashy = 4321;
		main.eggs = 12;
		main.total_score = 700;
		EngineHost.Step();
		Assert.Equal("4321", Label("mycash"));
		// The "3" diamonds come from the first-run defaults, because this test saves no progress
		// before loading main.
		Assert.Equal("3", Label("diam"));
		Assert.Equal("12", Label("eggvalue"));
		Assert.Equal("700", Label("hscore"));
	}

	[Fact]
	public void LevelMapUnlocksByTotalScoreAndLocksFullFood()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("First time", 1);
		PlayerPrefs.SetInt("total_score", 700);
		PlayerPrefs.SetFloat("toaom", 100f);
		Game.Load("lvl_select_multi");
		// A total score of 700 unlocks buttons 11112 to 11114 but not 11115, and full food of 100
		// locks the food button.
		foreach (string b in new[] { "11112", "11113", "11114" }) Assert.True(Game.Find<Button>(b).interactable);
		Assert.False(Game.Find<Button>("11115").interactable);
		Assert.False(Game.Find<Button>("Get Food").interactable);
		Assert.Equal("Hi Score \n 700\n\nFood \n100", Game.Find<Text>("hiscore").text);
	}
}
