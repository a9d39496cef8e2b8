using System.IO;
using UnityEngine;
using Xunit;

// The start: the player's boot (PreLoading: GameData, the strategy config, NewCelue.init, the theme's start scene).
public class StartTests
{
	internal static string NewDataDir()
	{
		var dir = Path.Combine(Path.GetTempPath(), "wordgame-test-" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		return dir;
	}

	[Fact]
	public void NewPlayerGetsTheThemesStartScreenAndTheStartingGift()
	{
		var p = Player.Boot(NewDataDir());

		Assert.Equal("Start2", EngineHost.ActiveScene);
		Assert.Contains("Canvas/sujdText: 0/2\n", p.Output);
		Assert.Contains("popups GiftPanl\n", p.Output);
		Assert.Equal(1, PlayerPrefs.GetInt("Themetype"));
		Assert.Equal(0, PlayerPrefs.GetInt("language"));
		Assert.Equal(1, PlayerPrefs.GetInt("launch"));
		Assert.Contains("Canvas/jinbiscbtn/cointext: 200\n", p.Run("call giftPanl.giftbtn"));
		Assert.Contains("giftPanl is not interactable", p.Run("call giftPanl.giftbtn"));
		Assert.Contains("popups none\n", p.Run("wait 1"));
		Assert.Contains("popups quit\n", p.Run("back"));
	}

	[Fact]
	public void TheSecondRunCountsTheLaunchKeepsTheCoinsAndOpensTheSavedLook()
	{
		var dir = NewDataDir();
		var p = Player.Boot(dir);
		p.Run("call giftPanl.giftbtn");
		PlayerPrefs.SetInt("Themetype", 0);
		p.Run("quit");

		p = Player.Boot(dir);

		Assert.Equal("Start", EngineHost.ActiveScene);
		Assert.Equal(2, PlayerPrefs.GetInt("launch"));
		Assert.Contains("Canvas/jinbisc/cointext: 200\n", p.Output);
	}

	[Fact]
	public void APhoneInGermanPlaysInGerman()
	{
		var p = Player.Boot(NewDataDir(), SystemLanguage.German);

		Assert.Equal(1, PlayerPrefs.GetInt("language"));
		Assert.Contains("Canvas/Adbtn/timetext: Gratis-Münzen\n", p.Output);
	}
}
