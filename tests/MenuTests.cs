/*
 * Xunit tests that drive the menu scene with text commands through the base class's Run, then
 * check objects found by name, static MyDefine fields, PlayerPrefs and the host's reports. The
 * base constructor resets that state and loads Welcome, so each test must first click BPlay or
 * BSetting to reach the menu. Waits of 0.5 s let a panel finish moving before the next click, and
 * shorter waits let a click or scene change settle.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void TabsSwitchPanelsAndHighlightButNotWhileAPanelMoves()
	{
		// A tab clicked only 0.1 s after entering, while the opening panel still moves, is
		// ignored, so SettingPanel stays absent.
		Run("click BPlay", "wait 0.1", "click BSetting");
		Assert.Null(Find("SettingPanel"));
		// Triples of tab button, the panel it must show, and the Background sprite name the button
		// takes once selected; the loop steps by 3.
		string[] tabs = { "BSetting", "SettingPanel", "FireStrikeUI_28", "BRank", "RankPanel", "FireStrikeUI_27", "BMore", "MorePanel", "FireStrikeUI_10", "BMap", "MapPanel", "FireStrikeUI_26" };
		for (int i = 0; i < tabs.Length; i += 3)
		{
			Run("wait 0.5", "click " + tabs[i]);
			Assert.True(MyDefine.menuPanelIsMoving);
			Run("wait 0.5");
			// Exactly one of the four panels exists after a switch, so the old panel has gone.
			Assert.Single(new[] { "MapPanel", "SettingPanel", "MorePanel", "RankPanel" }, p => Find(p) != null);
			Assert.NotNull(Find(tabs[i + 1]));
			Assert.Equal(tabs[i + 2], Child(tabs[i], "Background").spriteName);
		}
		// Once another tab is chosen, BSetting's background no longer has its selected sprite
		// name.
		Assert.Equal("FireStrikeUI_15", Child("BSetting", "Background").spriteName);
	}

	[Fact]
	public void BackButtonEscapeAndMenuKeyReturnToWelcome()
	{
		// Each pass ends back on Welcome, so the next pass can click BPlay again.
		foreach (string back in new[] { "click BBack", "key Escape", "key Menu" })
		{
			Run("click BPlay", "wait 0.5", back, "wait 0.1");
			Assert.Equal("Welcome", Host.sceneName);
		}
	}

	[Fact]
	public void AMapOpensOnThePageOfItsSavedLevelAndPagesThrough()
	{
		// Saved level 20 for map 1 opens the middle page, which shows 16 but not 1; 20 is drawn
		// open and 21 has an empty sprite name.
		PlayerPrefs.SetInt("blockIDMap1", 20);
		Run("click BPlay", "wait 0.5");
		Assert.NotNull(Find("16"));
		Assert.Null(Find("1"));
		Assert.Equal("FireStrikeUI_70", Child("20", "Background").spriteName);
		Assert.Equal("", Child("21", "Background").spriteName);
		Run("click BNext", "wait 0.1");
		Assert.NotNull(Find("31"));
		// Run returns what the host printed, and a click on a disabled pager button prints that it
		// is off.
		Assert.Equal("BNext is off", Run("click BNext"));
		Run("click BPrev", "wait 0.1", "click BPrev", "wait 0.1");
		Assert.NotNull(Find("1"));
		Assert.Equal("BPrev is off", Run("click BPrev"));
		Run("click BMap2", "wait 0.1");
		Assert.False(Child("BMap1", "Selected").enabled);
		Assert.True(Child("BMap2", "Selected").enabled);
		// After switching to map 2, nowLevel is 1.
		Assert.Equal(1, MyDefine.nowLevel);
	}

	[Fact]
	public void OnlyAnOpenLevelCanBePickedAndGetsTheCheckMark()
	{
		PlayerPrefs.SetInt("blockIDMap1", 20);
		Run("click BPlay", "wait 0.5");
		Assert.True(Child("20", "CheckSprite").enabled);
		// 25 lies past the saved level 20, so the click leaves nowLevel at 20; 18 lies within it
		// and is picked.
		Run("click 25");
		Assert.Equal(20, MyDefine.nowLevel);
		Run("click 18");
		Assert.Equal(18, MyDefine.nowLevel);
		Assert.True(Child("18", "CheckSprite").enabled);
		Assert.False(Child("20", "CheckSprite").enabled);
	}

	[Fact]
	public void PlayLoadsTheMapsSceneOrOpensTheMapPanelWithNoLevel()
	{
		string[] scenes = { "CS", "ice_world" };
		for (int map = 1; map <= 2; map++)
		{
			Run("click BPlay", "wait 0.5", "click BMap" + map, "wait 0.1", "click BPlay");
			Assert.Equal(scenes[map - 1], Host.sceneName);
			Host.Load("Welcome");
		}
		// With no level chosen, Play on the Setting panel stays in the menu and moves to the map
		// panel; a second Play then loads map 3's scene.
		MyDefine.mapID = 3;
		MyDefine.nowLevel = 0;
		Run("click BSetting", "wait 0.5", "click BPlay", "wait 0.1");
		Assert.Equal("menu", Host.sceneName);
		Assert.NotNull(Find("MapPanel"));
		Run("wait 0.5", "click BPlay");
		Assert.Equal("AWP_Map", Host.sceneName);
	}

	[Fact]
	public void TheRatePanelShowsOnComingBackUntilDontShow()
	{
		// isBack makes the rate panel appear on entering the menu; BRate opens a single URL.
		MyDefine.isBack = true;
		Run("click BPlay", "wait 0.5", "click BRate");
		Assert.Single(Host.reports, r => r.StartsWith("URL opened: "));
		Run("click BLater", "key Escape", "click BPlay", "wait 0.5");
		// isBack is not set again here, so no panel shows.
		Assert.Null(Find("RatePanel(Clone)"));
		MyDefine.isBack = true;
		Run("key Escape", "click BPlay", "wait 0.5", "click BDontShow");
		Assert.Null(Find("RatePanel(Clone)"));
		// After BDontShow the panel stays away even with isBack set.
		MyDefine.isBack = true;
		Run("key Escape", "click BPlay", "wait 0.5");
		Assert.Null(Find("RatePanel(Clone)"));
	}

	[Fact]
	public void SettingsMoveLabelsVolumesAndSavedValuesAndResetRestoresThem()
	{
		Run("click BSetting", "wait 0.5", "slide VolumeSlider 0.5", "slide LSlider 0.75", "slide RSlide 0.25");
		// Labels cut to one decimal: 0.75 shows "0.7" and 0.25 shows "0.2".
		Assert.Equal(new[] { "0.5", "0.7", "0.2" }, new[] { Get<UILabel>("VolumeValue").text, Get<UILabel>("LValue").text, Get<UILabel>("RValue").text });
		string shown = Run("show");
		// The volume slider sets both the music and the button click volume.
		Assert.Contains("\nMusic volume 0.5\n", shown);
		Assert.Contains("\n  BBack click volume 0.5\n", shown);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("LValue", 0));
		// Reopening settings reloads the saved values into buttons, sliders and labels.
		Run("key Escape", "click BSetting", "wait 0.5");
		Assert.Equal(0.5f, Get<UIButtonSound>("BSetting").volume);
		Assert.Equal(0.75f, Get<UISlider>("LSlider").sliderValue);
		Assert.Equal("0.7", Get<UILabel>("LValue").text);
		// BReset restores 1, 0.5 and 0.5 and saves them.
		Run("click BReset");
		Assert.Equal(new[] { 1f, 0.5f, 0.5f }, new[] { Get<UISlider>("VolumeSlider").sliderValue, Get<UISlider>("LSlider").sliderValue, Get<UISlider>("RSlide").sliderValue });
		Assert.Equal(new[] { "1", "0.5", "0.5" }, new[] { Get<UILabel>("VolumeValue").text, Get<UILabel>("LValue").text, Get<UILabel>("RValue").text });
		Assert.Equal(1f, Get<AudioSource>("Music").volume);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("RValue", 0));
	}

	[Fact]
	public void RankButtonsReportAndShowTheirMapsScore()
	{
		PlayerPrefs.SetInt("total2", 300);
		// scoreMapFour is the key read for map 5's label.
		PlayerPrefs.SetInt("scoreMapFour", 500);
		Run("click BPlay", "wait 0.5", "click BRank", "wait 0.5");
		Assert.Equal("300", Get<UILabel>("ScoreMap2").text);
		Assert.Equal("500", Get<UILabel>("ScoreMap5").text);
		Run("click rank5", "click rank2", "click rank1");
		// Reports follow click order; map 1, with no saved score, reports 0.
		Assert.Equal(new[] { "leaderboard map5: best 500", "leaderboard map2: best 300", "leaderboard map1: best 0" }, Host.reports.FindAll(r => r.StartsWith("leaderboard")));
	}

	[Fact]
	public void TheMorePanelsLinksOpenTheirStorePages()
	{
		Run("click BPlay", "wait 0.5", "click BMore", "wait 0.5", "click BLink", "click BLink1");
		List<string> urls = Host.reports.FindAll(r => r.StartsWith("URL opened: https://play.google.com/store/apps/details?id="));
		Assert.Equal(2, urls.Count);
		// The two links open different store pages.
		Assert.NotEqual(urls[0], urls[1]);
	}
}
