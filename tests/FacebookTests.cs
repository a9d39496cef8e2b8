using System;
using System.IO;
using StandIns;
using UnityEngine;
using Xunit;

// Saving and restoring progress with Facebook: the settings' and start screen's sign-in (FbSavepanl) through Myfb,
// the login kept on the phone across runs until a sign-out, the progress kept on the save server after a level,
// DateSavePanl on a login whose saved progress differs.
public class FacebookTests
{
	static string NewDir(string what) => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fb-" + what + "-" + Guid.NewGuid())).FullName;

	// Signs in from the settings; returns what the login showed.
	static string Login(Player p)
	{
		p.Run("call SettingP.Opentn Setting");
		p.Run("call SettingP.FBbtn");
		return p.Run("call FbSavepanl.Savebtn");
	}

	[Fact]
	public void ProgressSavedAfterALevelIsRestoredOnAnotherPhoneAndLogoutSignsOut()
	{
		string saves = NewDir("saves"), d1 = NewDir("d1"), d2 = NewDir("d2");
		var p = Player.Boot(d1, saves: saves);
		Assert.Contains("FbSavepanl(Clone)/SaveContent: Your progress is saved!\n", Login(p));
		p.Run("call FbSavepanl.Savebtn");
		EngineHost.Quit();

		// the login is kept on the phone: the next run is signed in at once and saves its levels
		p = Player.Boot(d1, saves: saves);
		Assert.Contains("Setting(Clone)/fbtext: Sign out\n", p.Run("call SettingP.Opentn Setting"));
		p.Run("call SettingP.guan");
		p.Run("call Theme_start.play");
		foreach (var w in new[] { "AT", "TEA", "EAT", "ATE" }) p.Run("swipe " + w);
		Assert.Contains("popups finishpanl\n", p.Run("wait 5"));
		int coins = PlayerPrefs.GetInt("Totalcoin");
		EngineHost.Quit();

		p = Player.Boot(d2, saves: saves);
		string shown = Login(p);
		Assert.Contains("popups DateSavePanl\n", shown);
		Assert.Contains("DateSavePanl(Clone)/content1: " + coins + "\\nLevel 2\\n\n", shown);
		p.Run("call DateSavePanl.download");
		Assert.Equal(1, PlayerPrefs.GetInt(ShareClass.FINISHNUM));
		Assert.Equal(1, PlayerPrefs.GetInt(ShareClass.NOWL));
		Assert.Equal(coins, PlayerPrefs.GetInt("Totalcoin"));

		p.Run("call SettingP.Opentn Setting");
		p.Run("call SettingP.FBbtn");
		Assert.Contains("FbSavepanl(Clone)/title: SIGN OUT\n", p.Output);
		p.Run("call FbSavepanl.quitFb");
		Assert.False(Myfb.single.Fbislogin);
		EngineHost.Quit();
		p = Player.Boot(d2, saves: saves);
		Assert.Contains("Setting(Clone)/fbtext: Save Data\n", p.Run("call SettingP.Opentn Setting"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void DownloadTakesEachLanguagesLevelAndSubmitKeepsThisPhones()
	{
		string saves = NewDir("saves");
		int[] saved = { 5, 3, 1, 1, 1, 1, 1, 900, 0 };
		var p = Player.Boot(NewDir("d"), saves: saves);
		SaveServer.SaveClient.Save("player", saved);
		PlayerPrefs.SetString(ShareClass.EwkeyArr[1], "WORT");
		string shown = Login(p);
		Assert.Contains("DateSavePanl(Clone)/content: Coins\\nEnglish\\nDeutsch\\n\n", shown);
		Assert.Contains("DateSavePanl(Clone)/content1: 900\\nLevel 5\\nEbene 3\\n\n", shown);
		p.Run("call DateSavePanl.download");
		Assert.Equal(new[] { 4, 2, 0 }, new[] { PlayerPrefs.GetInt(ShareClass.FinishnumArr[0]), PlayerPrefs.GetInt(ShareClass.NowlArr[1]), PlayerPrefs.GetInt(ShareClass.FinishnumArr[2]) });
		Assert.False(PlayerPrefs.HasKey(ShareClass.EwkeyArr[1]));
		Assert.Equal(900, PlayerPrefs.GetInt("Totalcoin"));

		// the same progress on the phone and the server: nothing to choose; another phone's choice: Submit keeps its own
		Myfb.single.Logout();
		Assert.Contains("FbSavepanl(Clone)/SaveContent: Your progress is saved!\n", Login(p));
		p.Run("call FbSavepanl.Savebtn");
		Myfb.single.Logout();
		PlayerPrefs.SetInt("Totalcoin", 50);
		Assert.Contains("popups DateSavePanl\n", Login(p));
		p.Run("call DateSavePanl.Submit");
		Assert.Equal(new[] { 5, 3, 1, 1, 1, 1, 1, 50, 0 }, SaveServer.SaveClient.Load("player"));
		Assert.Equal(50, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void AFailedLoginOffersToTryAgainAndNothingIsSavedWithoutALogin()
	{
		string saves = NewDir("saves");
		var p = Player.Boot(NewDir("d"), account: "", saves: saves);
		string shown = Login(p);
		Assert.Contains("FbSavepanl(Clone)/title: FAILED\n", shown);
		Host.Account = "player";
		Assert.Contains("Your progress is saved!", p.Run("call FbSavepanl.Savebtn"));

		Myfb.single.Logout();
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 9);
		Myfb.single.SynchronizeData("update");
		Assert.Equal(1, SaveServer.SaveClient.Load("player")[0]);
	}
}
