/*
 * Garage tests that page through the cars, buy one with rewarded-video money and try to buy with
 * too little.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameRun {

	[Fact]
	public void LockedCarIsBoughtAndSelected () {
		Play("preview");
		Run("call MAIN OnBtnNext");
		Assert.True(Active("Car1"));
		Assert.False(Active("Car0"));
		Assert.True(Active("LockIcon"));
		Assert.Equal("price : 1000", Obj("PriceLbl").GetComponent<UnityEngine.UI.Text>().text);
		// The rewarded video's 1000 equals the price, so buying leaves money at 0.
		Run("call MAIN OnBtnShowRewardedVideo", "call MAIN OnBtnBuy");
		Assert.True(Active("DialogBuying"));
		Run("call MAIN PlayerBuyCar", "call MAIN OnBtnSelect");
		Assert.Equal("0", Money());
		Assert.False(Active("LockIcon"));
		Assert.True(Active("SelectLbl"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car1Open"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCarIndex"));
		// Called directly; Loading shows at once and the menu loads after 0.02 s.
		Obj("MAIN").GetComponent<GarageController>().OnBtnExit();
		Assert.True(Active("Loading"));
		Run("wait 0.02");
		Assert.Equal("menu", Host.SceneName);
	}

	[Fact]
	public void CarsWrapAtBothEndsAndShortMoneyCannotBuy () {
		Play("preview");
		Run("call MAIN OnBtnPrev");
		Assert.True(Active("Car2"));
		Run("call MAIN OnBtnNext");
		Assert.True(Active("Car0"));
		// Back on Car2, buying with no money opens only the no-money dialog.
		Run("call MAIN OnBtnPrev", "call MAIN OnBtnBuy");
		Assert.True(Active("DialogNoMoney"));
		Assert.False(Active("DialogBuying"));
	}
}
