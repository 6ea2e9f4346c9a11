/*
 * Drives the menu sprites, the main buttons, the SceneLoader GUI and the level flow, and checks
 * each one by the scene named in Application.loadedLevelName afterwards. Every test starts from
 * Game.Fresh(). Where a press should leave battle, the static main.in_battle and main.count_done
 * are set beforehand so that their clearing can be seen.
 */
using System;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class NavigationTests
{
	[Fact]
	public void PriceSpriteClickLoadsBirdPrice()
	{
		Game.Fresh();
		Game.Load("main");
		EngineHost.MouseDownOn(GameObject.Find("price"));
		Assert.Equal("Bird_Price", Application.loadedLevelName);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void SpritesGrowOnHoverAndLoadOnTap()
	{
		Game.Fresh();
		foreach (var (name, scene) in new[] { ("Bird_story", "Bird_Story"), ("options", "comming_soon"), ("price", "Bird_Price") })
		{
			Game.Load("main");
			MadSprite s = Game.Find<MadSprite>(name);
			s.gameObject.SendMessage("OnMouseEnter");
			// Hovering scales the sprite to 1.5 on every axis, and leaving puts it back to 1.
			Assert.Equal(Vector3.one * 1.5f, s.transform.localScale);
			s.gameObject.SendMessage("OnMouseExit");
			Assert.Equal(Vector3.one, s.transform.localScale);
			s.onTap(s);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void MainButtonsLoadTheirScreens()
	{
		Game.Fresh();
		// leavesBattle marks the presses that clear both static flags; the options and tutorial
		// buttons load their scenes with both flags still set.
		var buttons = new (Action<main> press, string scene, bool leavesBattle)[] {
			(m => m.Load_level_select(), "lvl_select_multi", true), (m => m.Load_Start_Scene(), "main", true),
			(m => m.Load_Options(), "options", false), (m => m.Load_Tutorial(), "Tutorial", false),
			(m => m.Load_Hero_screen(), "Hero_screen", true), (m => m.Load_free_gift(), "Free_Gift", true),
			(m => m.Load_Hero_store(), "store", true) };
		foreach (var (press, scene, leavesBattle) in buttons)
		{
			Game.Load("main");
			// The saved "defecult" of 2 has to reach main.defecult when the level select opens,
			// which the last check in the loop reads.
			PlayerPrefs.SetInt("defecult", 2);
			main.in_battle = main.count_done = true;
			press(Game.Find<main>("main"));
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(leavesBattle, !main.in_battle && !main.count_done);
			if (scene == "lvl_select_multi") Assert.Equal(2, main.defecult);
		}
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void LevelAndHomeButtonsLoadTheirScenes()
	{
		Game.Fresh();
		Game.Load("lvl_select_multi");
		main.count_done = true;
		// The level is picked by build index, found from its name, and loading it also clears
		// main.count_done.
		Game.Find<loadlvl>("levels").LoadScene(Application.sceneNames.IndexOf("lvl 3"));
		Assert.Equal("lvl 3", Application.loadedLevelName);
		Assert.False(main.count_done);
		Game.Load("Hero_screen");
		main.in_battle = true;
		Game.Find<mai>("home").Load_Start_Scene();
		Assert.Equal("main", Application.loadedLevelName);
		Assert.False(main.in_battle);
	}

	[Fact]
	public void LoadMainTakesOnlyALeftClick()
	{
		Game.Fresh();
		Game.Load("Bird_Story");
		GameObject back = new GameObject("back");
		back.AddComponent<load_main>();
		// With only the right button down, OnMouseDown leaves the story scene loaded; the
		// EngineHost.MouseDownOn click afterwards loads main.
		Input.SetMouseButton(1, true);
		back.SendMessage("OnMouseDown");
		Input.SetMouseButton(1, false);
		Assert.Equal("Bird_Story", Application.loadedLevelName);
		EngineHost.MouseDownOn(back);
		Assert.Equal("main", Application.loadedLevelName);
	}

	/// <summary>
	/// Clicks the SceneLoader GUI at x 30, up pixels above the bottom edge, and returns the scene
	/// loaded one frame later; 60 up steps forward and 30 up steps back, as options → Tutorial →
	/// options shows.
	/// </summary>
	static string ChangeScene(string from, float up)
	{
		Game.Load(from);
		new GameObject("loader").AddComponent<SceneLoader>();
		GUI.Click(new Vector2(30f, Screen.height - up));
		EngineHost.Step();
		return Application.loadedLevelName;
	}

	[Fact]
	public void SceneButtonsStepAndWrapPastTheEnds()
	{
		Game.Fresh();
		Assert.Equal("Tutorial", ChangeScene("options", 60f));
		Assert.Equal("options", ChangeScene("Tutorial", 30f));
		// Bird_Price and lvl_select_multi are the two ends of the list, so stepping past either
		// one wraps to the other.
		Assert.Equal("lvl_select_multi", ChangeScene("Bird_Price", 60f));
		Assert.Equal("Bird_Price", ChangeScene("lvl_select_multi", 30f));
	}

	[Fact]
	public void BackButtonShowsOnlyAwayFromTheFirstScene()
	{
		Game.Fresh();
		Game.Load("options");
		WP8NativePreviewBackButton.Create();
		GameObject kept = new GameObject("kept");
		Vector2 back = new Vector2(Screen.width - 100f, 40f);
		GUI.Click(back);
		EngineHost.Step();
		// From options the back click does nothing, so the object made before it survives; from
		// Tutorial the same click loads options.
		Assert.True(kept);
		Game.Load("Tutorial");
		GUI.Click(back);
		EngineHost.Step();
		Assert.Equal("options", Application.loadedLevelName);
	}

	[Fact]
	public void KillMusicDestroysTheGameMusic()
	{
		Game.Fresh();
		Game.Load("main");
		main m = Game.Find<main>("main");
		// With no GameMusic object yet, the call must not log an error; the second call destroys
		// the new one.
		m.killmusic();
		GameObject music = new GameObject("GameMusic");
		music.AddComponent<AudioSource>();
		m.killmusic();
		Assert.False(music);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void NextLevelMarksLevelOneAndLoadsLevelTwo()
	{
		Game.Fresh();
		Game.Load("lvl 1");
		Game.Find<main>("main").load_next_level();
		Assert.True(MadLevelProfile.IsCompleted("lvl 1"));
		Assert.Equal("lvl 2", Application.loadedLevelName);
	}

	[Fact]
	public void FromLevelElevenComesSoonAndNothingIsMarked()
	{
		Game.Fresh();
		Game.Load("lvl 11");
		Game.Find<main>("main").load_next_level();
		Assert.Equal("comming_soon", Application.loadedLevelName);
		Assert.False(MadLevelProfile.IsCompleted("lvl 11"));
	}
}
