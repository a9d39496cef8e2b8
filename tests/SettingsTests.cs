using System.IO;
using UnityEngine;
using Xunit;

// The settings from the start screens (sound, music, language, themes, help, rate) and the pause in a level.
public class SettingsTests
{
	static Player Boot()
	{
		var dir = Path.Combine(Path.GetTempPath(), "settings-" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		var p = Player.Boot(dir);
		p.Run("call giftPanl.giftbtn");
		p.Run("wait 1");
		return p;
	}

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
		string english = ReadPuzzle.levelword[0];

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
}
