using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AudioTests
{
	[Fact]
	public void SettingsHoldAfterARestartAndEachControlShowsTheOther()
	{
		string prefs = Game.Start();
		Game.Run("tap Sounds", "press Settings", "wait 0.5", "press MusicToggle");
		Assert.False(AudioController.IsSoundsEnabled());
		Assert.False(AudioController.IsMusicEnabled());

		Game.Start(prefs);
		Assert.False(AudioController.IsSoundsEnabled());
		Assert.False(AudioController.IsMusicEnabled());
		Assert.Equal("Sounds_off_up", Game.Get<SpriteRenderer>("Sounds").sprite.name);
		Assert.Equal("Music_off_up", Game.Get<SpriteRenderer>("Music").sprite.name);
		Game.Run("press Settings", "wait 0.5");
		Assert.True(Game.Get<Toggle>("SoundsToggle").isOn);

		Game.Run("press SoundsToggle");
		Assert.True(AudioController.IsSoundsEnabled());
	}

	[Fact]
	public void SoundsOffSilencesClicksAndStreamsButNotTheMusic()
	{
		Game.Start();
		Game.Run("tap Sounds");
		Game.Output.GetStringBuilder().Clear();
		Game.Run("tap Rate", "press Site");
		HoleScr hole = Game.PlayUntilLit();
		Game.Run("tap " + hole.name);
		Assert.DoesNotContain("play", Game.Output.ToString());
		Assert.False(hole.GetComponent<AudioSource>().isPlaying);

		Game.Run("tap Pause", "tap PauseMenu", "wait 1.2");
		Assert.True(MenuController.Instance.MenuSource.isPlaying);
	}

	[Fact]
	public void MusicOffStopsTheMusicAndOnPlaysItAgain()
	{
		Game.Start();
		AudioSource music = MenuController.Instance.MenuSource;
		Assert.True(music.isPlaying);
		Game.Run("tap Music");
		Assert.False(music.isPlaying);
		Game.Run("tap Music");
		Assert.True(music.isPlaying);
		Assert.Equal("menu_music", music.clip.name);
	}

	[Fact]
	public void UtilsPlaysNamedClipsInTurnWithPauses()
	{
		Game.Start();
		Utils.InitStreams();
		Utils.PlaySound(new[] { "good", "||0.5", "miss" });
		Game.Run("wait 0.1");
		Assert.Contains("play good on AudioSourcePool", Game.Output.ToString());
		Assert.DoesNotContain("play miss", Game.Output.ToString());
		Game.Run("wait 2.5");
		Assert.Contains("play miss on AudioSourcePool", Game.Output.ToString());

		Utils.PlayMusic("menu_music");
		Assert.Contains("play menu_music on AudioSourcePool", Game.Output.ToString());
	}
}
