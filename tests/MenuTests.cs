/*
 * Tests of the menu scene. Each test starts a fresh game on its own prefs file through Game.Start,
 * drives it with text commands and waits, then checks scene objects, GameManager flags and the
 * captured console output. The harness turns off test parallelization, so these tests never run at
 * the same time as the shared static game state.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartOpensTheMenuOnceTheFadeClears()
	{
		Game.Start();
		Assert.Equal(GameManager.Scenes.Menu, GameManager.Instance.gSceneName);
		Assert.False(GameManager.Instance.gLoading);
		Assert.Null(GameObject.Find("Fade"));
	}

	[Fact]
	public void PlayIgnoresASecondTapWhileTheMenuLeaves()
	{
		Game.Start();
		Game.Run("tap Play", "wait 0.2");
		// After 0.2 seconds the logo has already moved above y 4, so the menu is leaving when the
		// second Play tap comes in.
		Assert.True(Game.Get<Transform>("Logo").localPosition.y > 4);
		Game.Run("tap Play", "wait 4");
		Assert.Equal(GameManager.Scenes.Playground, GameManager.Instance.gSceneName);
		// A single "screen Playground" line in the output shows the second tap did not start
		// another switch of scene.
		Assert.Single(Regex.Matches(Game.Output.ToString(), "screen Playground"));
	}

	[Fact]
	public void EscapeSlidesTheQuitPanelAndOkQuits()
	{
		string prefs = Game.Start();
		QuitMenu quit = Game.Get<QuitMenu>("QuitMenu");
		// OK is pressed before any panel is showing, then escape is sent twice, and the panel is
		// still expected to be up at y 0 with its raycaster on.
		Game.Run("press OK", "key escape", "key escape", "wait 0.5");
		Assert.True(GameObject.Find("QuitBack") != null && quit.PanelRaycaster.enabled);
		Assert.Equal(0, Game.Get<Transform>("QuitPanel").localPosition.y);

		Game.Run("press Cancel", "wait 0.5");
		Assert.Null(GameObject.Find("QuitBack"));
		Assert.False(quit.PanelRaycaster.enabled);
		Assert.False(Application.isQuitting);

		Game.Run("key escape", "wait 0.5", "press OK");
		Assert.True(Application.isQuitting);
		Assert.Contains("CloseApplication", Game.Output.ToString());
		// Quitting leaves AdmobDisabled=0 in the prefs file path that Start returned.
		Assert.Contains("AdmobDisabled=0", File.ReadAllText(prefs));
	}

	[Fact]
	public void SettingsPanelOpensAndItsBlockerClosesIt()
	{
		Game.Start();
		bool locked = false;
		// The handler keeps the last value the static event reported, so one flag shows both the
		// lock on open and the unlock on close. It is removed before the asserts so it does not
		// outlive this test.
		CanvasBlocker.Callback record = value => locked = value;
		CanvasBlocker.OnCanvasLocked += record;
		Game.Run("press Settings", "wait 0.5");
		Assert.Equal(1, Game.Get<Transform>("SettingsPanel").localScale.x);
		Assert.Null(GameObject.Find("SettingsBox"));
		Assert.True(locked);

		Game.Run("press Blocker", "wait 0.5");
		CanvasBlocker.OnCanvasLocked -= record;
		Assert.Null(GameObject.Find("SettingsPanel"));
		Assert.Null(GameObject.Find("Blocker"));
		Assert.NotNull(GameObject.Find("Settings"));
		Assert.False(locked);
	}

	[Fact]
	public void LogoDancesTwoSecondsAfterMenu()
	{
		Game.Start();
		Game.PlayUntilLit();
		// Pausing, then going back to the menu, must leave the logo idle at 1.5 seconds and
		// dancing by 2.1 seconds, with time scale back at 1.
		Game.Run("tap Pause", "tap PauseMenu", "wait 1.5");
		Spine.AnimationState logo = Game.Get<SkeletonAnimation>("Logo").state;
		Assert.Equal("idle", logo.GetCurrent(0).name);
		Game.Run("wait 0.6");
		Assert.Equal("dance", logo.GetCurrent(0).name);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NewsPanelOpensFollowsItsLinkAndCloses()
	{
		Game.Start();
		Game.Run("tap News", "wait 0.1");
		Assert.NotNull(GameObject.Find("NewsPanel"));
		// Tapping Action writes an OpenURL line to the captured output.
		Game.Run("tap Action");
		Assert.Contains("OpenURL http://www.developer.example/news", Game.Output.ToString());
		Game.Run("tap Exit");
		Assert.Null(GameObject.Find("NewsPanel"));
	}
}
