/*
 * Tests of the Welcome scene's buttons and of the Program.Main entry point. Play and Settings open
 * the menu on the matching panel, More shows a more-apps page and an interstitial a second after
 * coming back, and Exit keeps a single panel and requests an ad. Main runs commands read from
 * Console input, and with a file argument it keeps prefs for the next run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class WelcomeTests : Play
{
	[Fact]
	public void PlayOpensTheMenuOnTheMapPanel()
	{
		Run("click BPlay", "wait 0.5");
		Assert.Equal("menu", Host.sceneName);
		Assert.NotNull(Find("MapPanel"));
		Assert.Null(Find("SettingPanel"));
		Assert.Equal(0f, Find("MapPanel").transform.localPosition.x);
		Assert.Equal("FireStrikeUI_26", Child("BMap", "Background").spriteName);
		Assert.Equal(1, Count("banner shown"));
	}

	[Fact]
	public void SettingsOpensTheMenuOnTheSettingPanel()
	{
		Run("click BSetting", "wait 0.5");
		Assert.NotNull(Find("SettingPanel"));
		Assert.Null(Find("MapPanel"));
		Assert.Equal("FireStrikeUI_28", Child("BSetting", "Background").spriteName);
	}

	[Fact]
	public void MoreShowsTheMoreAppsPageAndComingBackShowsAnInterstitial()
	{
		Run("click BMore");
		Assert.Equal(1, Count("more-apps network: more apps page shown"));
		Run("click BPlay", "wait 0.5", "click BBack", "wait 0.1");
		Assert.Equal("Welcome", Host.sceneName);
		Assert.Equal(0, Count("more-apps network: interstitial shown"));
		// The interstitial comes only after a further wait, not at the moment Welcome loads.
		Run("wait 1");
		Assert.Equal(1, Count("more-apps network: interstitial shown"));
	}

	[Fact]
	public void ExitOpensOnePanelAsksForAnAdAndQuits()
	{
		Run("click BExit", "click BExit");
		// Host.Active lists every live object, so a second panel from the double click would be
		// counted.
		Assert.Single(Host.Active().FindAll(go => go.name == "ExitPanel(Clone)"));
		Run("wait 0.5");
		// The ad is asked for between 0.5 and 1 s after the panel opens.
		Assert.Equal(0, Count("interstitial shown"));
		Run("wait 0.5");
		Assert.Equal(1, Count("interstitial shown"));
		Run("click BCancel");
		Assert.Null(Find("ExitPanel(Clone)"));
		Run("key Escape", "key Escape");
		Assert.Single(Host.Active().FindAll(go => go.name == "ExitPanel(Clone)"));
		Assert.False(Host.quit);
		Run("click BQuit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void TheStartPlaysALevelFromTypedCommandsAndComesBack()
	{
		// Main reads lines until input ends: it picks level 1 of map 2, hits both enemies, then
		// Escape returns to Welcome, with progress saved as level 2.
		Console.SetIn(new StringReader("click BPlay\nwait 0.5\nclick BMap2\nwait 0.1\nclick 1\nclick BPlay\nwait 4\nhit Enemy1 200\nhit Enemy2 200\nwait 1\nkey Escape\n"));
		Program.Main();
		Assert.Contains("scene loaded: ice_world", Host.reports);
		Assert.Equal(2, PlayerPrefs.GetInt("blockIDMap2", 0));
		Assert.Equal("Welcome", Host.sceneName);
	}

	[Fact]
	public void TheStartKeepsSavedPrefsInItsFileForTheNextRun()
	{
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Console.SetIn(new StringReader("click BPlay\nwait 0.5\nclick BPlay\nwait 0.1\nhit Enemy1 200\nwait 3\nhit Enemy2 200\nwait 0.5\nclick BSetting\nwait 0.5\nslide VolumeSlider 0.4\n"));
		Program.Main(file);
		// Clearing these in memory means the second run can only get level 2 and volume 0.4 from
		// the file.
		MyDefine.nowLevel = 0;
		MyDefine.volumn = 1;
		Console.SetIn(new StringReader("click BPlay\nwait 0.5\n"));
		Program.Main(file);
		File.Delete(file);
		Assert.Equal(2, MyDefine.nowLevel);
		Assert.Equal(0.4f, MyDefine.volumn);
		Assert.Equal(200, PlayerPrefs.GetInt("money", 0));
	}
}
