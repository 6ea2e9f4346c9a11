/*
 * Covers the store purchases and the free-gift, counter and banner ads.
 * UM_InAppPurchaseManager.PaidForTests and Advertisement.ready decide which path a purchase or an
 * ad takes. Results are read from PlayerPrefs through Saved, from the on-screen labels and from
 * the counters kept by the UM_AdExample banner.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class StoreAndAdsTests
{
	static int Saved(string key) { return PlayerPrefs.GetInt(key); }

	[Fact]
	public void TheShopConnectsAnUnpaidPurchaseFailsAndAPaidOneCreditsTheDiamonds()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("diamond", 3);
		Game.Load("store");
		Assert.Null(GameObject.Find("lock"));
		Assert.NotNull(GameObject.Find("Shop"));
		up_me store = Game.Find<up_me>("store");
		store.Buy_item("5_diamond");
		EngineHost.Step();
		Assert.Equal("Product 5_diamond purchase Failed", UM_ExampleStatusBar.text);
		// The unpaid purchase fails and leaves the 3 saved diamonds untouched.
		Assert.Equal(3, Saved("diamond"));

		UM_InAppPurchaseManager.PaidForTests = true;
		store.Buy_item("5_diamond");
		EngineHost.Step();
		// Once paid, "5_diamond" adds 5 (3 → 8), and the hero label shows the new count.
		Assert.Equal(8, Saved("diamond"));
		Assert.Equal(" Diamond = 8", Game.Find<Text>("Hero_init/diamond").text);
		Assert.Contains("5 Diamond > Billing OK", UM_ExampleStatusBar.text);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void APaidCoinPackAddsToTheSavedCoinsUnderBothKeys()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("Hero_Mony", 2500);
		PlayerPrefs.SetInt("cashy", 9);
		Game.Load("store");
		UM_InAppPurchaseManager.PaidForTests = true;
		Game.Find<up_me>("store").Buy_item("30k");
		EngineHost.Step();
		// The pack adds 30,000 to the saved "Hero_Mony" (2500 → 32500) and writes the sum to
		// "cashy" too, so the 9 saved there is overwritten rather than added to.
		Assert.Equal(32500, Saved("Hero_Mony"));
		Assert.Equal(32500, Saved("cashy"));
		Assert.Equal(32500, main.cashy);
		Assert.Equal(" Coins = 32500 $", Game.Find<Text>("Hero_init/coins").text);
	}

	[Fact]
	public void WithNoAdReadyTheRewardsShowAnInterstitialPayAndDisableTheirButtons()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("Hero_Mony", 2500);
		Game.Load("Free_Gift");
		My_unity_ad_init rewards = Game.Find<My_unity_ad_init>("rewards");
		UM_AdExample banner = Game.Find<UM_AdExample>("UM_SmartBanner");
		rewards.ShowRewardedAd();
		// With no ad ready, the 1000 reward shows an interstitial, pays 2500 → 3500 and disables
		// its button.
		Assert.Equal(3500, Saved("Hero_Mony"));
		Assert.Equal(3500, Saved("cashy"));
		Assert.Equal(" Coins = 3500 $", Game.Find<Text>("Hero_init/coins").text);
		Assert.Equal(1, banner.InterstitialsShown);
		Assert.False(Game.Find<Button>("Button_free1000").interactable);

		rewards.Fire_admob_intis_Ads();
		// The 500 reward does the same (3500 → 4000) and shows a second interstitial.
		Assert.Equal(4000, Saved("Hero_Mony"));
		Assert.Equal(4000, Saved("cashy"));
		Assert.Equal(2, banner.InterstitialsShown);
		Assert.False(Game.Find<Button>("Button_free500").interactable);
	}

	[Fact]
	public void AReadyRewardedVideoPaysOnlyWhenFinished()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("Hero_Mony", 2500);
		Game.Load("Free_Gift");
		My_unity_ad_init rewards = Game.Find<My_unity_ad_init>("rewards");
		Advertisement.ready = true;
		Advertisement.nextResult = ShowResult.Skipped;
		rewards.ShowRewardedAd();
		Assert.Equal("rewardedVideo", Advertisement.lastShownZone);
		// A skipped video pays nothing but still disables the button; a finished one pays 1000
		// (2500 → 3500), and no interstitial is shown.
		Assert.Equal(2500, Saved("Hero_Mony"));
		Assert.False(Game.Find<Button>("Button_free1000").interactable);
		Advertisement.nextResult = ShowResult.Finished;
		rewards.ShowRewardedAd();
		Assert.Equal(3500, Saved("Hero_Mony"));
		Assert.Equal(3500, Saved("cashy"));
		Assert.Equal(0, Game.Find<UM_AdExample>("UM_SmartBanner").InterstitialsShown);
	}

	[Fact]
	public void EverySeventhStartOfTheCounterFiresAnAd()
	{
		Game.Fresh();
		main.Ads_cnt = 5;
		Game.Load("main");
		// Loading main moves the counter from 5 to 6 with no ad; the next load resets it to 0 and
		// shows one interstitial.
		Assert.Equal(6, main.Ads_cnt);
		Assert.Equal(0, Game.Find<UM_AdExample>("UM_SmartBanner").InterstitialsShown);
		Game.Load("main");
		Assert.Equal(0, main.Ads_cnt);
		Assert.Equal(1, Game.Find<UM_AdExample>("UM_SmartBanner").InterstitialsShown);

		main.Ads_cnt = 3;
		Advertisement.ready = true;
		Advertisement.lastShownZone = null;
		Scenes.Obj("ad").AddComponent<show_unity_Ads>();
		EngineHost.Step();
		// With an ad ready, show_unity_Ads shows an ad and resets the counter from 3 to 0.
		Assert.Equal("", Advertisement.lastShownZone);
		Assert.Equal(0, main.Ads_cnt);
	}

	[Fact]
	public void BannersAreShownAtTheStartAndHiddenByEachHider()
	{
		Game.Fresh();
		Game.Load("main");
		UM_AdExample banner = Game.Find<UM_AdExample>("UM_SmartBanner");
		Assert.True(banner.BannerShown);
		main.show_loading_ads = true;
		Game.Find<main>("main").Hide_Loading_ads();
		EngineHost.Run(3.9f);
		Assert.True(banner.BannerShown);
		EngineHost.Run(0.2f);
		// Hide_Loading_ads hides the banner between 3.9 and 4.1 seconds later and clears
		// main.show_loading_ads.
		Assert.False(banner.BannerShown);
		Assert.False(main.show_loading_ads);

		foreach (Type hider in new[] { typeof(hide_banner), typeof(ads_refresh), typeof(hide_google_ads) })
		{
			banner.show_banner_in_buttom();
			main.show_loading_ads = true;
			Scenes.Obj(hider.Name).AddComponent(hider);
			EngineHost.Step();
			Assert.False(banner.BannerShown, hider.Name);
			// Each hider hides the banner that was shown again just before it; only ads_refresh
			// leaves main.show_loading_ads set.
			Assert.Equal(hider == typeof(ads_refresh), main.show_loading_ads);
		}
		AndroidAdMobBanner admob = Scenes.Obj("Banner_Ads_me").AddComponent<AndroidAdMobBanner>();
		Scenes.Obj("hide").AddComponent<tohidebanner>().hide_Banner();
		Assert.True(admob.IsHidden);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void TheGameServicesScreensAreAskedFor()
	{
		Game.Fresh();
		Game.Load("main");
		main m = Game.Find<main>("main");
		m.Loading_ShowLeaderBoardsUI();
		Assert.Contains("Game services: show leaderboards", Game.Printed);
		m.Loading_ShowAchievementsUI();
		Assert.Contains("Game services: show achievements", Game.Printed);
	}
}
