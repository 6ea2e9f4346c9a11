/*
 * Tests the screenshot share bar, the score share bar and the hero screen by clicking GUI
 * positions and then reading Game.Printed, the gallery folder named by UNITY_GALLERY_DIR and the
 * saved PlayerPrefs. Press returns only the output printed during its own click, so each check
 * sees the messages of one frame. The hero tests answer the MobileNativeDialog confirmation to buy
 * or refuse a stat point.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SharingAndHeroTests
{
	/// <summary>
	/// The expected messages, in the order of the share buttons; the last one is the save to the
	/// gallery.
	/// </summary>
	static readonly string[] shares = { "Share: native", "Share: Facebook", "Share: Twitter", "Share: Instagram",
		"Share: Google+", "Share: mail", "Pop-up: Saved" };

	/// <summary>A click at (x, y) in the next frame, which also lets the bar finish sliding.</summary>
	static string Press(float x, float y)
	{
		int before = Game.Printed.Length;
		GUI.Click(new Vector2(x, y));
		EngineHost.Step(0.1f);
		return Game.Printed.Substring(before);
	}

	static int Count(string text) { return Regex.Matches(Game.Printed, Regex.Escape(text)).Count; }

	[Fact]
	public void TheShareBarSharesTheScreenMailsAndSavesToTheGallery()
	{
		Game.Fresh();
		Game.Load("main");
		string gallery = Environment.GetEnvironmentVariable("UNITY_GALLERY_DIR");
		int files = Directory.Exists(gallery) ? Directory.GetFiles(gallery).Length : 0;
		for (int i = 0; i < shares.Length; i++)
		{
			// The click at x 40 opens the bar and prints no share; button i then sits at 90 + 50 *
			// i, so the save button, i = 6, is at x 390.
			Assert.DoesNotContain("Share", Press(40, 728));
			Assert.Contains(shares[i], Press(90 + 50 * i, 728));
		}
		Assert.Matches("Share: Twitter \"[^\"]* ScreehShot \n https://app\\.example/share\" with a 1024x768 image", Game.Printed);
		// Across all seven buttons, exactly one file is added to the gallery.
		Assert.Equal(files + 1, Directory.GetFiles(gallery).Length);
		Assert.Equal("Image saved to gallery", SA_StatusBar.text);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void TheScoreBarStaysOpenAndEachSaveReportsOnceEvenAFailedOne()
	{
		Game.Fresh();
		share_my_score bar = Scenes.Obj("score_share").AddComponent<share_my_score>();
		for (int i = 0; i < 8; i++) bar.textures.Add(new Texture2D(8, 8));
		bar.offset = new Vector2(100f, 100f);
		EngineHost.Step(0.1f);
		// With the bar at offset (100, 100), its buttons are at x 150, 200 and 450; the bar stays
		// open between shares, so no toggle click is needed.
		Assert.Matches("Share: native \"[^\"]*\" \"[^\"]* Score \n", Press(150, 100));
		Assert.Contains("Share: Facebook", Press(200, 100));
		Press(450, 100);
		Press(450, 100);
		// Two saves give two "Saved" pop-ups, so each save reports once.
		Assert.Equal(2, Count("Pop-up: Saved"));

		string gallery = Environment.GetEnvironmentVariable("UNITY_GALLERY_DIR");
		// A regular file named after the process id is put where a folder is expected, so a
		// gallery path beneath it cannot be created and the save fails; the finally block restores
		// the variable and deletes the file for later tests.
		string blocker = Path.Combine(Path.GetTempPath(), "gallery-blocker-" + Environment.ProcessId);
		File.WriteAllText(blocker, "");
		Environment.SetEnvironmentVariable("UNITY_GALLERY_DIR", Path.Combine(blocker, "sub"));
		try { Press(450, 100); }
		finally { Environment.SetEnvironmentVariable("UNITY_GALLERY_DIR", gallery); File.Delete(blocker); }
		Assert.Equal(1, Count("Pop-up: Failed"));
		Assert.Equal("Image save to gallery failed", SA_StatusBar.text);

		Press(100, 100);
		// The click at x 100 closes the bar, so a click at x 150 no longer shares.
		Assert.DoesNotContain("Share", Press(150, 100));
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void TheHeroScreenShowsTheSavedHeroBuysAPointAndSavesTheName()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("Hero_level", 3);
		PlayerPrefs.SetInt("Hero_Exp", 40);
		PlayerPrefs.SetInt("Hero_MxExp", 60);
		PlayerPrefs.SetInt("Hero_mp", 70);
		PlayerPrefs.SetInt("Hero_Mxmp", 120);
		PlayerPrefs.SetInt("Hero_Mony", 6000);
		PlayerPrefs.SetInt("diamond", 1);
		PlayerPrefs.SetInt("total_score", 77);
		PlayerPrefs.SetInt("Hero_Status_4", 20);
		PlayerPrefs.SetString("Hero_Name", "Zed");
		Game.Load("Hero_screen");
		Assert.Equal(" Zed", Game.Find<Text>("Hero_init/name").text);
		Assert.Equal(" Level : 3", Game.Find<Text>("Hero_init/level").text);
		Assert.Equal(" EXP : 40 / 60", Game.Find<Text>("Hero_init/exp").text);
		Assert.Equal(" MP : 70 / 120", Game.Find<Text>("Hero_init/mp").text);
		Assert.Equal(" Total Score = 77", Game.Find<Text>("Hero_init/score").text);
		Assert.Equal(40f, Game.Find<Slider>("Hero_init/exp_slider").value);
		Assert.Equal(70f, Game.Find<Slider>("Hero_init/mp_slider").value);
		Assert.Equal(120f, Game.Find<Slider>("Hero_init/mp_slider").maxValue);
		Assert.Equal("ATK = 20", Game.Find<Text>("atk").text);
		Assert.Equal("Zed", Game.Find<InputField>("name_field").text);

		Game.Find<Hero_Full_details>("Hero_stats").upp_me(4);
		Assert.Contains("This cost you :1 Diamond and 5,000 Coins", Game.Printed);
		Assert.True(MobileNativeDialog.Answer(MNDialogResult.YES));
		// Point 4 costs 1 diamond and 5,000 coins: coins go 6000 → 1000 under both coin keys,
		// diamonds 1 → 0 and ATK 20 → 21, and a one-shot sound is played.
		Assert.Equal(1000, PlayerPrefs.GetInt("Hero_Mony"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cashy"));
		Assert.Equal(0, PlayerPrefs.GetInt("diamond"));
		Assert.Equal(1, PlayerPrefs.GetInt("Hero_Status_Extra4"));
		Assert.Equal("ATK = 21", Game.Find<Text>("atk").text);
		Assert.Equal(" Coins = 1000 $", Game.Find<Text>("coins").text);
		Assert.Equal(" Diamond = 0", Game.Find<Text>("diamonds").text);
		Assert.NotNull(Game.Find<AudioSource>("Hero_stats").lastOneShot);

		Game.Find<InputField>("name_field").text = "Nova";
		Game.Find<name_setting>("name").sett_name();
		Assert.Equal("Nova", PlayerPrefs.GetString("Hero_Name"));
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void AnUpgradeSaysWhatIsMissingAndNoBuysNothing()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("Hero_Mony", 5500);
		PlayerPrefs.SetInt("diamond", 0);
		Game.Load("Hero_screen");
		Hero_Full_details stats = Game.Find<Hero_Full_details>("Hero_stats");
		stats.upp_me(5);
		MobileNativeDialog.Answer(MNDialogResult.YES);
		// With 5,500 coins and no diamond, only the missing diamond is reported, which shows that
		// point 5 costs 5,500 coins.
		Assert.Contains("Message: Diamond !", Game.Printed);
		Assert.DoesNotContain("Message: Coins !", Game.Printed);

		PlayerPrefs.SetInt("Hero_Mony", 5499);
		PlayerPrefs.SetInt("diamond", 1);
		stats.upp_me(5);
		MobileNativeDialog.Answer(MNDialogResult.YES);
		Assert.Contains("Message: Coins !: You most have : 5,500 Coins", Game.Printed);

		PlayerPrefs.SetInt("Hero_Mony", 9000);
		stats.upp_me(5);
		// Answering no leaves the coins, the diamonds, Hero_Status_Extra5 and DEF unchanged.
		MobileNativeDialog.Answer(MNDialogResult.NO);
		Assert.Equal(9000, PlayerPrefs.GetInt("Hero_Mony"));
		Assert.Equal(1, PlayerPrefs.GetInt("diamond"));
		Assert.Equal(0, PlayerPrefs.GetInt("Hero_Status_Extra5"));
		Assert.Equal("DEF = 0", Game.Find<Text>("def").text);
	}
}
