using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The settings from the start screens (sound, music, language, themes, help, rate) and the pause in a level.
public class SettingsTests
{
	// A new player on the themes' look (or the classic look: the second run after switching) past the starting gift.
	static Player Boot(bool classic = false, string country = "US")
	{
		var dir = Path.Combine(Path.GetTempPath(), "settings-" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		var p = Player.Boot(dir, country: country);
		p.Run("call giftPanl.giftbtn");
		p.Run("wait 1");
		if (!classic) return p;
		PlayerPrefs.SetInt("Themetype", 0);
		p.Run("quit");
		p = Player.Boot(dir);
		p.Run("wait 1");
		return p;
	}

	static T Live<T>() => EngineHost.ActiveObjects.SelectMany(EngineHost.ComponentsOf).OfType<T>().First();

	static string Language(Player p, int n)
	{
		p.Run("call SettingP.Opentn Setting");
		p.Run("call SettingP.languebtn");
		p.Run("call Changelange.slect " + n);
		return p.Run("call Changelange.guan");
	}

	[Fact]
	public void GermanHasItsOwnLevelsStringsAndProgressAndEnglishKeepsIts()
	{
		var p = Boot();
		PlayerPrefs.SetInt(ShareClass.NOWL, 7);
		string[] levels = ReadPuzzle.levelword;
		Language(p, 0);
		Assert.Same(levels, ReadPuzzle.levelword);
		string english = levels[0];

		Assert.Contains("popups none\n", Language(p, 1));
		Assert.Equal(1, PlayerPrefs.GetInt("language"));
		Assert.NotEqual(english, ReadPuzzle.levelword[0]);
		Assert.Equal(0, PlayerPrefs.GetInt(ShareClass.NOWL));
		PlayerPrefs.SetInt(ShareClass.NOWL, 3);
		Assert.Contains("Setting(Clone)/fbtext: Fortschritt speichern\n", p.Run("call SettingP.Opentn Setting"));
		p.Run("call SettingP.guan");

		Language(p, 0);
		Assert.Equal(english, ReadPuzzle.levelword[0]);
		Assert.Equal(7, PlayerPrefs.GetInt(ShareClass.NOWL));
		Assert.Equal(3, PlayerPrefs.GetInt(ShareClass.NowlArr[1]));
		Assert.Contains("Setting(Clone)/fbtext: Save Data\n", p.Run("call SettingP.Opentn Setting"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void SoundAndMusicGoOffAndOnInBothLooks()
	{
		var p = Boot();
		p.Run("call Theme_start.setbtn");
		p.Run("call theme_Setting.sound");
		p.Run("call theme_Setting.music");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal("sprite0", Live<theme_Setting>().soundIm.sprite.name);
		Assert.Equal("sprite1", Live<theme_Setting>().MusicIm.sprite.name);

		p = Boot(classic: true);
		p.Run("call Startcontrol.setbtn");
		Assert.True(Live<Setting>().soundobj.activeSelf);
		Assert.False(Live<Setting>().musicobj.activeSelf);
		p.Run("call Setting.sound");
		p.Run("call Setting.music");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.False(Live<Setting>().soundobj.activeSelf);
		Assert.True(Live<Setting>().musicobj.activeSelf);
	}

	// The themes popup from the level's pause with look n chosen, closed by its button (close) or the back key.
	static void Themes(Player p, int n, string close)
	{
		p.Run("call GameScene.Pausebtn");
		p.Run("call SettingP.Themebtn");
		p.Run("call ThemesQiehuan.slect " + n);
		p.Run(close);
		p.Run("wait 1");
	}

	// In the themes' look another theme changes the level's pictures in place and the classic one loads the classic
	// level; there, a theme loads the themes' level and the classic one just closes.
	[Fact]
	public void ThemesSwitchTheLookInPlaceOrToTheOtherLooksLevel()
	{
		var p = Boot();
		p.Run("call Theme_start.play");
		Themes(p, 2, "call ThemesQiehuan.Theme_guan");
		Assert.Equal(2, PlayerPrefs.GetInt("Themetype"));
		Assert.Equal("Game2", EngineHost.ActiveScene);
		Assert.Equal("theme-duck-02", Theme_change.single.duck.sprite.name);

		Themes(p, 0, "back");
		Assert.Equal(0, PlayerPrefs.GetInt("Themetype"));
		Assert.Equal("Game", EngineHost.ActiveScene);

		Themes(p, 0, "back");
		Assert.Equal("Game", EngineHost.ActiveScene);
		Assert.False(tanchuang.ishaveNowPopup());
		Themes(p, 1, "call ThemesQiehuan.guan");
		Assert.Equal(1, PlayerPrefs.GetInt("Themetype"));
		Assert.Equal("Game2", EngineHost.ActiveScene);

		// from the start screen (no live level) the look is kept for the next level
		p = Boot();
		p.Run("call Theme_start.setbtn");
		p.Run("call theme_Setting.Themebtn");
		p.Run("call ThemesQiehuan.slect 2");
		Assert.Contains("popups none\n", p.Run("call ThemesQiehuan.Theme_guan"));
		p.Run("call Theme_start.play");
		Assert.Equal("theme-bj-02", Theme_change.single.bj.sprite.name);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ThePauseGoesHomeInEachLookAndAsksFriendsThroughThePhone()
	{
		var p = Boot();
		p.Run("call Theme_start.play");
		p.Run("call GameScene.Pausebtn");
		p.Run("call PauseParent.Share");
		Assert.Contains(StandIns.Host.Asked, a => a.StartsWith("Phone: com.renvivex.myfc.MainActivity.share(0, "));
		Assert.Equal(1, PlayerPrefs.GetInt("askyd4_0"));
		p.Run("call GameScene.Pausebtn");
		p.Run("call theme_Pause.Home");
		p.Run("wait 1");
		Assert.Equal("Start2", EngineHost.ActiveScene);

		p = Boot(classic: true);
		p.Run("call Startcontrol.play");
		p.Run("call GameScene.Pausebtn");
		p.Run("call Pause.Home");
		Assert.Equal("Start", EngineHost.ActiveScene);
	}

	[Fact]
	public void TheGuideSpellsTheLanguagesWordAndTurnsOverItsThreePagesOnly()
	{
		var p = Boot(classic: true);
		Language(p, 1);
		p.Run("call Startcontrol.setbtn");
		Assert.Contains("Help(Clone)/page0/key3/letter: T\n", p.Run("call SettingP.Help"));

		p.Run("call helpParent.Buttonadd -1");
		Assert.Equal(0f, Live<GHelp>().rect.anchoredPosition.x);
		for (int i = 0; i < 3; i++) p.Run("call helpParent.Buttonadd 1");
		var help = Live<GHelp>();
		Assert.Equal(-1600f, help.rect.anchoredPosition.x);
		Assert.Equal(new[] { "sprite0", "sprite0", "sprite1" }, help.dian.Select(d => d.sprite.name));
		Assert.Equal(new[] { false, true }, help.btn.Select(b => b.activeSelf));
		Assert.Contains("popups none\n", p.Run("back"));
	}

	// After 75 levels, leaving the shop offers coins for a rating (five times at most, never after rating, never in the
	// config's first rating type's countries); before, a video.
	[Fact]
	public void TheRatingForCoinsIsOfferedFiveTimesAfterSeventyFiveLevelsUntilRated()
	{
		var p = Boot();
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 75);
		Assert.Contains("popups VideoWatch\n", p.Run("call Freepanl.isRate"));

		p = Boot(country: "FR");
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 74);
		Assert.Contains("popups VideoWatch\n", p.Run("call Freepanl.isRate"));
		p.Run("back");
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 75);
		for (int i = 0; i < 5; i++)
		{
			Assert.Contains("popups FreePanl\n", p.Run("call Freepanl.isRate"));
			p.Run("call Freepanl.backbtn");
		}
		Assert.Contains("popups VideoWatch\n", p.Run("call Freepanl.isRate"));
		p.Run("back");

		PlayerPrefs.DeleteKey("scted");
		p.Run("call Freepanl.isRate");
		Assert.Contains("cointext: 400\n", p.Run("call Freepanl.ratebtn"));
		Assert.Contains("popups VideoWatch\n", p.Run("call Freepanl.isRate"));
	}
}
