/*
 * Tests that drive the host through a start of the game. After four frames the boot has reached
 * phase 0-4, and the shop's storage button already reads 倉庫. A first start passes phases 5A and
 * 12(LAST) on its way to the Japanese title, while a start after Title and Restart passes 5B
 * instead. Every test ends by checking Host.Errors, where Host.Call records any exception a script
 * throws.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstFramesRunTheBootThroughPhaseFour()
	{
		using var play = new Play();
		string screen = play.Run("frames 4");
		Assert.Contains("Canvas/DevelopmentText1: Phase 0 - 4 NowCheck OK", screen);
		Assert.Equal("倉庫", play.Text("Canvas/SophieShop/StorageButton/textButton"));
		Assert.Empty(play.Host.Errors);
	}

	static void AssertJapaneseTitle(Play play)
	{
		Assert.Equal("メビウスの塔", play.Text("Canvas/ScreenBoard/TitleScreen/textTomLogo"));
		Assert.Equal("presented by the Mevius Team", play.Text("Canvas/ScreenBoard/TitleScreen/textPresented"));
		// The version shown is Host.Version with J appended, which the host passes into the game
		// as TowerOfMeviusVersion.
		Assert.Equal(Player.Host.Version + "J", play.Text("Canvas/ScreenBoard/TitleScreen/textVersion"));
		Assert.Equal("はじめる", play.Text("Canvas/ScreenBoard/TitleScreen/StartButton/textButton"));
		Assert.Equal("データ消去", play.Text("Canvas/ScreenBoard/TitleScreen/EraseButton/textButton"));
		Assert.Equal("おわる", play.Text("Canvas/ScreenBoard/TitleScreen/QuitButton/textButton"));
		var music = Player.Host.Existing("BGM_List/BgMusicList").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// The host names each clip after its list plus its index, so BgMusicList5 is the sixth
		// clip of the background list.
		Assert.Equal("BgMusicList5", music.clip.name);
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void FirstStartShowsTheTitle()
	{
		using var play = new Play();
		var phases = play.Seen("Canvas/DevelopmentText1", () => play.At(1, 1));
		Assert.Contains("Phase 0 - 5A NowCheck OK", phases);
		Assert.Contains("Phase 0 - 12(LAST) NowCheck OK", phases);
		AssertJapaneseTitle(play);
	}

	[Fact]
	public void LaterStartLoadsTheSavedGameAndShowsTheTitle()
	{
		using var play = new Play();
		play.Title();
		play.Restart();
		var phases = play.Seen("Canvas/DevelopmentText1", () => play.At(1, 1));
		Assert.Contains("Phase 0 - 5B NowCheck OK", phases);
		AssertJapaneseTitle(play);
	}
}
