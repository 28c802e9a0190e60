/*
 * Works the main menu through clicks and keys: the level list and its arrows, settings and sound,
 * help, bike selection, the store link, and the ad calls made by the demo buttons, pausing and
 * completing. Panel positions are read as local x values to check where each slide ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static float X(Component c) => c.transform.localPosition.x;

	[Fact]
	public void StartShowsOnlyLevel1UnlockedAndPlayAndBackSlideThePanels()
	{
		// Each of the 30 buttons is locked exactly when its level is above 1, and a first start
		// saves the sound as ON.
		Assert.Equal(Enumerable.Range(1, 30).Select(n => n > 1), Enumerable.Range(1, 30).Select(n => Button(n).levelLock.activeSelf));
		Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));

		Run("click Play", "wait 2.5");
		Assert.Equal((-2000f, 0f, -1000f), (X(UI.homePanel), X(UI.levelPanel), UI.play.localPosition.y));
		Run("click Back", "wait 2.5");
		Assert.Equal((0f, 2000f, 100f), (X(UI.homePanel), X(UI.levelPanel), UI.play.localPosition.y));
		// Escape on the level panel slides back to the home screen rather than quitting.
		Run("click Play", "wait 2.5", "key Escape", "wait 2.5");
		Assert.Equal((0f, 2000f, false), (X(UI.homePanel), X(UI.levelPanel), Engine.quit));
	}

	[Fact]
	public void LevelArrowsScrollTheListAndHideAtItsEnds()
	{
		Run("click Play", "wait 2.5");
		Assert.False(UI.leftArrow.gameObject.activeSelf);
		Run("click RightArrow", "wait 1");
		// One arrow click moves the list 1000 units left, and a second reaches the end and hides
		// the right arrow.
		Assert.Equal((-1000f, -1000f), (SpringPanel.instance.target.x, X(UI.levelScrollView)));
		Assert.True(UI.leftArrow.gameObject.activeSelf && UI.rightArrow.gameObject.activeSelf);
		Run("click RightArrow", "wait 1");
		Assert.False(UI.rightArrow.gameObject.activeSelf);
		// Two left clicks before the slide finishes both count, bringing the list back to 0.
		Run("click LeftArrow", "click LeftArrow", "wait 1");
		Assert.Equal(0f, X(UI.levelScrollView));
		Assert.False(UI.leftArrow.gameObject.activeSelf);
	}

	[Fact]
	public void SettingsTurnTheSoundOffAndOn()
	{
		Run("click Settings");
		Assert.Equal((true, false), (UI.setting.activeSelf, UI.home.activeSelf));
		Run("key Escape");
		Assert.Equal((false, true, false), (UI.setting.activeSelf, UI.home.activeSelf, Engine.quit));

		Run("click Settings", "click OFF");
		Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
		// A button with another name, wired to the same handler, leaves the saved setting at OFF.
		UIButton other = new GameObject("Mute").AddComponent<UIButton>();
		other.onClickTarget = UI;
		other.onClickMethod = "OnSoundOnOff";
		other.OnClick();
		Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
		Run("click SettingsBack");
		PlayLevel(1);
		// With the sound OFF, the level's engine sound does not play.
		Assert.False(SoundManger.instance.engineSound.isPlaying);

		Run("click Pause", "click Menu", "wait 0.5", "click Settings", "click ON", "click SettingsBack");
		PlayLevel(1);
		Assert.True(SoundManger.instance.engineSound.isPlaying);
	}

	[Fact]
	public void HelpShowsTheInstructionsUntilBack()
	{
		foreach (string back in new[] { "click HelpBack", "key Escape" })
		{
			Run("click Help");
			Assert.Equal((true, true, false), (UI.instructionPanel.gameObject.activeSelf, UI.instructionPanel.transform.GetChild(1).gameObject.activeSelf, UI.homePanel.gameObject.activeSelf));
			Run(back);
			Assert.Equal((false, true, false), (UI.instructionPanel.gameObject.activeSelf, UI.homePanel.gameObject.activeSelf, Engine.quit));
		}
	}

	[Fact]
	public void BikeArrowsMoveAllBikesOnceASlideAndHideAtTheEnds()
	{
		Run("click Upgrades");
		Assert.Equal((true, false, false), (UI.bikeSelectionPanel.gameObject.activeSelf, UI.homePanel.gameObject.activeSelf, UI.bikeLeftArrow.gameObject.activeSelf));
		// Two clicks before the slide ends move the bikes only once, so a third click reaches the
		// last bike and hides the right arrow.
		Run("click BikeRight", "click BikeRight", "wait 1.5");
		Assert.Equal(new[] { 1000f, 2000f, 3000f }, UI.Bikes.Select(b => b.localPosition.x));
		Run("click BikeRight", "wait 1.5");
		Assert.Equal((2, false), (UI.bikeCounter, UI.bikeRightArrow.gameObject.activeSelf));
		Run("click BikeLeft", "wait 1.5");
		// Going back one slide restores the positions seen after the first slide.
		Assert.Equal(new[] { 1000f, 2000f, 3000f }, UI.Bikes.Select(b => b.localPosition.x));
		Run("click Select");
		Assert.Equal((false, true), (UI.bikeSelectionPanel.gameObject.activeSelf, UI.homePanel.gameObject.activeSelf));
	}

	[Fact]
	public void ReviewOpensTheStoreAndEscapeOnTheHomeScreenQuits()
	{
		Run("click Review");
		// The store link is written to the log as an OpenURL line.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.stuntrider", Log);
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DemoAndTheMenuAndLevelCallsReachTheAds()
	{
		Run("click ShowBanner", "click HideBanner", "click ShowInterstitial", "click ShowTestSuit");
		PlayLevel(1);
		Run("click Pause", "click Continue");
		Complete(0);
		// The demo's ShowTestSuit button logs as ShowMediationTestSuit, and no ad calls appear
		// beyond these eight.
		Assert.Equal(new[] { "ShowBanner", "HideBanner", "ShowInterstitial", "ShowMediationTestSuit", "Show_Unity_Admob", "HideBanner", "Show_Admob_Unity", "Show_Heyzap_Unity_Admob" }, Ads);
	}
}
