/*
 * Drives the main menu scene through scripted clicks, taps and back presses and checks which
 * panels show after each step, reading state directly or from the returned log. Covers panel
 * switching and the exit alert, the lives alert when the balance is empty, difficulty locks that
 * lift as levels are completed, and the no-ads offer.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpensSwitchesPanelsAndQuitsFromTheExitAlert()
	{
		string log = Game.Start();
		Assert.True(Game.Shown("defaultPanel") && Game.Shown("logos") && Game.Shown("style" + Styler.Instance.CurrentStyle));
		Assert.Equal(Styler.Instance.FonColor, Game.Find<Image>("background").color);
		Assert.Contains("audio: play music_4 (loop)", log);
		Assert.Contains("ads: banner banner-unit shown", log);

		Game.Run("click MainMenuScripts OnSettingsPanel");
		Assert.True(Game.Shown("settingsPanel"));
		// Opening a panel hides the default panel and the logos.
		Assert.False(Game.Shown("defaultPanel") || Game.Shown("logos"));
		Game.Run("back", "click MainMenuScripts OnStorePanel");
		Assert.True(Game.Shown("shopPanel"));
		// Back from inside the easy chooser returns to the level panel rather than to the default
		// panel.
		Game.Run("back", "click MainMenuScripts OnLevelPanel", "click easyLevels levelButtonPressed", "back");
		Assert.True(Game.Shown("levelPanel"));
		// Level panel back to the default panel, then one more back opens the exit alert over it.
		Game.Run("back", "back");
		Assert.True(Game.Shown("defaultPanel") && Game.Shown("exitPanel"));

		Game.Run("tap backArea");
		// Tapping outside the alert closes it without quitting.
		Assert.False(Game.Shown("exitPanel") || Engine.quit);
		Game.Run("back", "tap confirmButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void WithNoLivesTheLivesAlertShowsAndOpensTheStore()
	{
		Game.Start();
		// A new player starts with 5 lives, so debiting 5 leaves none.
		Unibiller.DebitBalance("live", 5);
		Game.Run("click MainMenuScripts OnLevelPanel");
		Assert.True(Game.Shown("livesAlert"));
		Assert.False(Game.Shown("levelPanel"));

		Game.Run("click livesAlert ConfirmButton");
		Assert.True(Game.Shown("shopPanel"));
		Assert.False(Game.Shown("livesAlert"));
	}

	[Fact]
	public void DifficultiesOpenAsTheLevelsBeforeAreCompleted()
	{
		Game.Start("click MainMenuScripts OnLevelPanel", "click normalLevels levelButtonPressed");
		Assert.True(Game.Shown("levelPanel") && Game.Shown("normalLevelsLock") && Game.Shown("hardLevelsLock"));
		Assert.False(Game.Shown("easyLevelsLock"));
		// A locked difficulty button is drawn at half alpha.
		Assert.Equal(0.5f, Game.Find<Image>("normalLevels").color.a);

		// After levels 1 to 20 are completed, the hard chooser opens on level 21 as its first
		// empty level, and its range ends at level 30.
		Game.Complete(1, 20);
		Program.Start();
		Game.Run("click MainMenuScripts OnLevelPanel", "click hardLevels levelButtonPressed");
		Assert.True(Game.Shown("chooserHardPanel") && Game.Shown("empty21") && Game.Shown("level30"));
		Assert.False(Game.Shown("full21") || Game.Shown("level31"));
	}

	[Fact]
	public void NoAdButtonPlaysItsSoundAndShowsTheOffer()
	{
		Game.Start();
		Assert.Contains("audio: sound tap2", Game.Run("tap noAdButton"));
		Assert.True(Game.Shown("noAdPopUp"));
		// Buying the offer from the popup is logged as not completed.
		Assert.Contains("billing: purchase of no_ads not completed", Game.Run("click noAdPopUp InAppButton 2"));
	}
}
