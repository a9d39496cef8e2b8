using System;
using UnityEngine;
using Xunit;

// The daily rewards: the seven-day box (Daily, box7day, chelue's day count).
public class DailyRewardTests
{
	// Days pass: the install day and the box's last opening (the prefs' dates, as the game writes them) move back.
	static void DaysPass(int days)
	{
		foreach (var key in new[] { "anzhuandate", "date" })
			PlayerPrefs.SetString(key, Convert.ToDateTime(PlayerPrefs.GetString(key, DateTime.Now.ToShortDateString())).AddDays(-days).ToShortDateString());
	}

	[Fact]
	public void AfterMissedDaysTheBoxOpensOnTheStartScreenAndPaysOnce()
	{
		var dir = StartTests.NewDataDir();
		var p = Player.Boot(dir);
		p.Run("call giftPanl.giftbtn");
		DaysPass(2);
		p.Run("quit");

		p = Player.Boot(dir);
		Assert.Contains("popups box7\n", p.Output);
		Assert.Contains("day panl/day1/coin: 30\n", p.Output);
		Assert.Contains("Canvas/jinbiscbtn/cointext: 230\n", p.Run("call box7day.sign"));
		Assert.Contains("signtext: TOMORROW\n", p.Run("wait 3"));
		Assert.Contains("box7(Clone)/signtext: -\n", p.Run("back"));
		Assert.Equal(1, PlayerPrefs.GetInt("serialday4_7"));
		p.Run("quit");

		p = Player.Boot(dir);
		Assert.DoesNotContain("box7", p.Output);
	}

	static void NewWorld()
	{
		EngineHost.Reset(StartTests.NewDataDir());
		new GameObject("PreLoading", typeof(PreLoading));
		new NewCelue { config = JsonUtility.FromJson<Server.Data.ConfigClass>(Resources.Load<TextAsset>("config").text) };
	}

	[Fact]
	public void TheBoxIsDueOnTheDaysSinceItWasLastOpened()
	{
		NewWorld();
		Daily.isdadly();
		Assert.Equal(1, Daily.dailytype);
		PlayerPrefs.SetString("date", DateTime.Now.ToShortDateString());
		Daily.isdadly();
		Assert.Equal(0, Daily.dailytype);
		DaysPass(3);
		Daily.isdadly();
		Assert.Equal(3, Daily.dailytype);
	}

	[Fact]
	public void TheBoxsDaysGoOnOverANewDayAndStartAgainAfterAMissedOne()
	{
		NewWorld();
		PlayerPrefs.SetString("anzhuandate", DateTime.Now.AddDays(-5).ToShortDateString());
		PlayerPrefs.SetInt("drdata", 4);
		PlayerPrefs.SetInt("serialday4_7", 3);
		chelue.teCelue();
		Assert.Equal(3, PlayerPrefs.GetInt("serialday4_7"));
		Assert.Equal(5, PlayerPrefs.GetInt("drdata"));

		PlayerPrefs.SetInt("drdata", 3);
		chelue.teCelue();
		Assert.False(PlayerPrefs.HasKey("serialday4_7"));
	}
}
