using System;
using System.Collections.Generic;
using System.Linq;
using Server.Data;
using UnityEngine;
using Xunit;

// The daily rewards, the tree and the lucky wheel: the seven-day box (Daily, box7day, chelue's day count), suye, LuckyWheel, lucktime.
public class DailyRewardTests
{
	// Days pass: the install day and the box's last opening (the prefs' dates, as the game writes them) move back.
	static void DaysPass(int days)
	{
		foreach (var key in new[] { "anzhuandate", "date" })
			if (PlayerPrefs.HasKey(key))
				PlayerPrefs.SetString(key, Convert.ToDateTime(PlayerPrefs.GetString(key)).AddDays(-days).ToShortDateString());
	}

	// Swipes a level's words: its finish popup opens. Returns what the screen showed.
	static string Play(Player p, params string[] words)
	{
		var shown = "";
		foreach (var word in words)
			shown += p.Run("swipe " + word);
		shown += p.Run("wait 8");
		Assert.Contains("popups finishpanl\n", shown);
		return shown;
	}

	[Fact]
	public void TheDaysFirstLevelGrowsTheTreeAndOpensTheSevenDayBoxWhichGoesOnTheNextDay()
	{
		var dir = StartTests.NewDataDir();
		var p = Player.Boot(dir);
		p.Run("call giftPanl.giftbtn");
		DaysPass(1);
		p.Run("quit");

		p = Player.Boot(dir);
		Assert.DoesNotContain("box7", p.Output);
		p.Run("call Theme_start.play");
		var finish = Play(p, "AT", "TEA", "EAT", "ATE");
		Assert.Contains("finishpanl(Clone)/suyenumText: +2\n", finish);
		Assert.Contains("Canvas/suye/suyenum: 2\n", finish);
		var box = p.Run("call theme_finishpanl.next");
		Assert.Contains("popups box7\n", box);
		Assert.Contains("day panl/day1/coin: 30\n", box);
		Assert.Contains("box7(Clone)/coinstext: + 30\n", p.Run("call box7day.sign"));
		Assert.Equal(0, Daily.dailytype);
		p.Run("wait 3");
		Assert.Contains("box7(Clone)/signtext: -\n", p.Run("back"));
		DaysPass(1);
		p.Run("quit");

		p = Player.Boot(dir);
		Assert.Contains("Canvas/sujdText: 0/6\n", p.Output);
		p.Run("call Theme_start.play");
		Play(p, "TOWN", "NOW", "OWN", "WON");
		Assert.Contains("popups box7\n", p.Run("call theme_finishpanl.next"));
		Assert.Contains("box7(Clone)/coinstext: + 40\n", p.Run("call box7day.sign"));
		Assert.Equal(2, PlayerPrefs.GetInt("serialday4_7"));
	}

	[Fact]
	public void AfterAMissedDayTheBoxOpensOnTheStartScreen()
	{
		var dir = StartTests.NewDataDir();
		var p = Player.Boot(dir);
		p.Run("call giftPanl.giftbtn");
		PlayerPrefs.SetString("date", DateTime.Now.ToShortDateString());
		DaysPass(2);
		p.Run("quit");

		p = Player.Boot(dir);
		Assert.Contains("popups box7\n", p.Output);
		Assert.Contains("Canvas/jinbiscbtn/cointext: 230\n", p.Run("call box7day.sign"));
		Assert.Contains("box7day is not interactable", p.Run("call box7day.sign"));
		Assert.Contains("signtext: TOMORROW\n", p.Run("wait 3"));
		Assert.Contains("box7(Clone)/signtext: -\n", p.Run("back"));
	}

	[Fact]
	public void TheWheelChargesItsCostPaysThePrizeItsStrategyPicksAndSendsToTheShopWhenCoinsAreShort()
	{
		var p = Player.Boot(StartTests.NewDataDir());
		p.Run("call giftPanl.giftbtn");
		p.Run("wait 1");
		p.Run("call Theme_start.play");
		Play(p, "AT", "TEA", "EAT", "ATE");
		var wheel = NewCelue.single.config.Strategies.LuckyWheel;
		wheel.Cost = 150;
		wheel.Probability[0] = new LuckyWheelItemBean { Coins_30 = 100 };

		// the finish's wheel button stays hidden (NewCelue.LuckWheelActive): the wheel is opened as the button would
		Assert.Contains("is not interactable", p.Run("call theme_finishpanl.luckopen"));
		Assert.Contains("LuckyWheel(Clone)/costText: 150\n", p.Run("call LuckyWheel.Open"));
		Assert.Contains("cointext: 50\n", p.Run("call Theme_LuckyWheel.Spain"));
		Assert.Contains("is not interactable", p.Run("call Theme_LuckyWheel.Spain"));
		Assert.Contains("jltext: You have got 30 Coins !\n", p.Run("wait 4"));
		Assert.Contains("cointext: 80\n", p.Run("call Theme_LuckyWheel.guan") + p.Run("wait 2"));
		var shop = p.Run("call Theme_LuckyWheel.Spain");
		Assert.Contains("shangc", shop);
		Assert.DoesNotContain("cointext", shop);
	}

	[Fact]
	public void OnTheHintDiscountDayTheLevelsLuckTimeCutsTheHintsPrice()
	{
		var p = Player.Boot(StartTests.NewDataDir(), country: "IN");
		p.Run("call giftPanl.giftbtn");
		p.Run("wait 1");
		NewCelue.single.config.Strategies.Test_India_HintDiscount_V4_6 = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
		PlayerPrefs.SetInt("discounttype4_6", 1);
		PlayerPrefs.SetInt("huaciyd", 1);
		int price = NewCelue.single.GethintPrice();

		var level = p.Run("call Theme_start.play");
		Assert.Contains("popups hintDiscount\n", level);
		Assert.Contains($"/hinttext: {price / 2}\n", level);
	}

	static void NewWorld()
	{
		EngineHost.Reset(StartTests.NewDataDir());
		new GameObject("PreLoading", typeof(PreLoading));
		new NewCelue { config = JsonUtility.FromJson<ConfigClass>(Resources.Load<TextAsset>("config").text) };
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

	[Fact]
	public void TheWheelsStrategyPicksTheItemsByTheSpinsPlaceInItsRepeatRange()
	{
		NewWorld();
		var wheel = NewCelue.single.config.Strategies.LuckyWheel;
		wheel.RepeatRange = 3;
		wheel.Probability = new List<LuckyWheelItemBean> { new LuckyWheelItemBean { Definition = 100 }, new LuckyWheelItemBean { Coins_100 = 100 } };
		wheel.Strategy = new List<LuckyWheelStrategyBean>
		{
			new LuckyWheelStrategyBean { RollTimes = 2, Prob = new List<int> { 10 } },
			new LuckyWheelStrategyBean { RollTimes = 3, Prob = new List<int> { 0, 10 } },
		};

		Assert.Equal(new[] { 0, 0, 2, 0, 0, 2 }, Enumerable.Range(0, 6).Select(_ => NewCelue.single.LuckSelect()));
		Assert.Equal(6, PlayerPrefs.GetInt("luckywheeltotal"));
	}

	[Fact]
	public void TheTreesLeavesAndStageFollowTheLevelsFinished()
	{
		NewWorld();
		var tree = new GameObject("suye", typeof(suye)).GetComponent<suye>();
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 12);
		tree.Refresh();
		Assert.Equal((4, 8, 23), (suye.GetGrownum, suye.lnum, suye.lznum));
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 1915);
		tree.Refresh();
		Assert.Equal((19, 4150), (suye.GetGrownum, suye.lznum));
	}
}
