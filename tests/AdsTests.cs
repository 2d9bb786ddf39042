/*
 * Tests that drive the game through scene loads, waits and direct AdsManager calls, then count the
 * "ad:" lines in the host log to check which network shows an ad, when it shows, and what a
 * rewarded video pays.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameRun {

	[Fact]
	public void StartSetsUpTheNetworksKeepsOneManagerAndLoadsTheMenu () {
		Play("menu");
		AdsManager first = AdsManager.Instance;
		Assert.Equal("menu", Host.SceneName);
		Assert.True(UnityEngine.Advertisements.Advertisement.IsReady());
		Assert.True(AdColony.IsVideoAvailable("adcolony-zone"));
		Run("load start", "wait 0.1");
		Assert.Same(first, AdsManager.Instance);
		Assert.Single(Host.Objects, g => g.name == "AdsManager");
		Assert.Equal("start", Host.SceneName);
	}

	[Fact]
	public void MenuAsksPeriodicallyAndShowsOnlyOnceTheDelayRunsOut () {
		Play("menu");
		Run("wait 45");
		Assert.Equal(0, Shown("ad:"));
		Run("wait 10");
		Assert.Equal(1, Shown("ad: adcolony video"));
		Run("wait 50");
		Assert.Equal(1, Shown("ad:"));
	}

	[Fact]
	public void MenuPlacesRotateTheNetworksAndHonourTheirSwitch () {
		Play("preview");
		// After 30 s the first ShowAds shows AdColony and the immediate second call shows nothing;
		// each later call after 61 s moves on to Unity Ads, then Chartboost, then AdColony again.
		Run("wait 30", "call AdsManager ShowAds Garage", "call AdsManager ShowAds Garage");
		Assert.Equal(1, Shown("ad: adcolony video"));
		Run("wait 61", "call AdsManager ShowAds Garage");
		Assert.Equal(1, Shown("ad: unity ads video"));
		Run("wait 61", "call AdsManager ShowAds Garage");
		Assert.Equal(1, Shown("ad: chartboost interstitial"));
		Run("wait 61", "call AdsManager ShowAds Garage");
		Assert.Equal(2, Shown("ad: adcolony video"));
		AdsManager.Instance.adsInGarage = false;
		// With adsInGarage off the fifth call adds nothing, so the total stays at the four shown
		// so far.
		Run("wait 61", "call AdsManager ShowAds Garage");
		Assert.Equal(4, Shown("ad:"));
	}

	[Fact]
	public void AdColonysTurnFallsBackToUnityAds () {
		Run("load start");
		// An empty AdColony app id makes AdColony's turn show Unity Ads instead.
		AdsManager.Instance.adcolonyAppId_GP = "";
		Run("wait 30.1", "call AdsManager ShowAds MainMenu");
		Assert.Equal(1, Shown("ad: unity ads video"));
	}

	[Fact]
	public void InGameAnInterstitialShowsAndRestartsTheDelays () {
		Play("game");
		Run("wait 136");
		Assert.Equal(1, Shown("ad: chartboost interstitial"));
		Run("key Q");
		Assert.Equal(1, Shown("ad:"));
	}

	[Fact]
	public void RewardedVideoAddsTheFreeCoins () {
		Play("preview");
		Run("call MAIN OnBtnFreeCoins");
		Assert.True(Active("DialogFreeCoins"));
		Run("call MAIN OnBtnShowRewardedVideo");
		Assert.Equal(1, Shown("ad: adcolony rewarded video"));
		Assert.Equal("1000", Money());
	}

	[Fact]
	public void WithNoVideoReadyTheNoVideoDialogOpensUntilChartboostHasCachedOne () {
		Run("load start");
		// With the Amazon market no video is ready on the first try, so money stays 0; the second
		// try pays 1000.
		AdsManager.Instance.market = Market.Amazon;
		Run("wait 0.1", "load preview", "call MAIN OnBtnShowRewardedVideo");
		Assert.True(Active("DialogNoVideo"));
		Assert.Equal("0", Money());
		Run("call MAIN OnBtnShowRewardedVideo");
		Assert.Equal("1000", Money());
	}

	[Fact]
	public void MoreAppsOpensThePublishersPage () {
		Play("menu");
		Run("touch MoreApps");
		Assert.Equal(1, Shown("open url https://play.google.com/store/apps/developer"));
	}
}
