/*
 * Checks what loading a scene sets up from PlayerPrefs: the defaults seeded on a first run, the
 * saved values used on a later run, and the level number taken from a level scene's name.
 */
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstRunSeedsTheDefaultsAndALaterRunLoadsWhatWasSaved()
	{
		Game.Fresh();
		start_Game.game_start = true;
		Game.Load("main");
		Assert.True(main.first_time);
		Assert.Equal(3000, main.cashy);
		Assert.Equal(3, PlayerPrefs.GetInt("diamond"));
		Assert.Equal(" Rakan", Game.Find<Text>("Hero_init/name").text);
		Assert.Equal(" Level : 1", Game.Find<Text>("Hero_init/level").text);
		Assert.Equal(" EXP : 0 / 26", Game.Find<Text>("Hero_init/exp").text);
		Assert.Equal(" MP : 100 / 100", Game.Find<Text>("Hero_init/mp").text);
		Assert.Equal(0f, Game.Find<Slider>("Food_Slider").value);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(GameManager.isMusic);

		// Changing these saves before the second load shows that the later run reads "Hero_Mony",
		// "toaom" and "Music" instead of seeding defaults.
		PlayerPrefs.SetInt("Hero_Mony", 1234);
		PlayerPrefs.SetFloat("toaom", 40f);
		PlayerPrefs.SetInt("Music", 0);
		Game.Load("main");
		Assert.False(main.first_time);
		Assert.Equal(1234, main.cashy);
		Assert.Equal(40f, Game.Find<Slider>("Food_Slider").value);
		Assert.False(GameManager.isMusic);
	}

	[Fact]
	public void ALevelSceneSetsItsNumber()
	{
		Game.Fresh();
		Game.Load("lvl 7");
		Assert.Equal(7, main.cur_lvl_num);
		Game.Load("lvl_select_multi");
		// lvl 7 gives 7, and a scene that is not a level gives 0.
		Assert.Equal(0, main.cur_lvl_num);
	}
}
