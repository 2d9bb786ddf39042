/*
 * Menu tests that touch GUIText buttons and check their feedback, their warnings when unset, and
 * screen-fitted text and texture sizes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameRun {

	[Fact]
	public void TouchedButtonClicksShrinksReddensActsAndRestores () {
		Play("menu");
		GUIText rate = Obj("Rate").guiText;
		Run("touch Rate");
		Assert.Equal(1, Shown("open url https://play.google.com/store/apps/details"));
		Assert.True(rate.GetComponent<AudioSource>().isPlaying);
		// A touch drops the font from 48 to 46 and green to 0; both return within 0.5 s.
		Assert.Equal(46, rate.fontSize);
		Assert.Equal(0, rate.color.g);
		Run("wait 0.5");
		Assert.Equal(48, rate.fontSize);
		Assert.Equal(1, rate.color.g);
		// Time is stopped first to show that loading the game sets the time scale back to 1.
		Time.timeScale = 0;
		Run("touch Play");
		Assert.Equal("game", Host.SceneName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ButtonsWithNoTargetWarn () {
		Play("menu");
		Obj("Rate").GetComponent<GoGooglePlay>().googlePlayLink = "";
		Obj("Play").GetComponent<LoadLevel>().levelName = "";
		Run("touch Rate", "touch Play");
		Assert.Equal(1, Shown("warning: Google Play Link is not define"));
		Assert.Equal(1, Shown("warning: Level Scene not setup"));
		Assert.Equal("menu", Host.SceneName);
	}

	[Fact]
	public void FinishButtonStaysHiddenUntilSetStateAndLoadsTheGarage () {
		Play("game");
		GUIText finish = Obj("ButtonFinish").guiText;
		Assert.False(finish.enabled);
		Run("touch ButtonFinish");
		Assert.Equal("game", Host.SceneName);
		Run("call ButtonFinish SetState Restart");
		Assert.True(finish.enabled);
		Assert.Equal("Restart Level", finish.text);
		Run("touch ButtonFinish");
		Assert.Equal("preview", Host.SceneName);
	}

	[Fact]
	public void TextsAndTexturesFitTheScreen () {
		Play("menu");
		GUIText title = Obj("Title").guiText;
		Assert.Equal(48, title.fontSize);
		Assert.False(title.enabled);
		Run("wait 1");
		Assert.True(title.enabled);
		Vector3 scale = Obj("Logo").transform.localScale;
		// Logo scale: x is 0.4 and y is 0.1 × 1280/720, about 0.1778, both checked to four
		// decimals.
		Assert.Equal(0.4f, scale.x, 4);
		Assert.Equal(0.1f * 1280 / 720, scale.y, 4);
	}

	[Fact]
	public void EscapeLeavesTheMenuAndTheGarage () {
		Play("menu");
		Run("key Escape");
		// Escape goes from the menu to the ads scene, and from the garage to the menu.
		Assert.Equal("ads", Host.SceneName);
		Run("load preview", "key Escape");
		Assert.Equal("menu", Host.SceneName);
	}
}
