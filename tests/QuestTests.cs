using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The quests (English players): taskInformation's counts and targets kept in the prefs, the task button opening the
// quest panel (Taskcontrol, questitem), a done quest's reward and its next target, the weekend quest.
// English level 30 (CLESTA) is CASTLE, STEAL, SCALE, CAST, LATE, SEAT.
public class QuestTests
{
	static string NewDir() => Path.Combine(Path.GetTempPath(), "quest-" + Guid.NewGuid());

	// A new player's prefs in dir (a run of the game), then what set writes, read by the next run.
	static Player Returning(string dir, Action set)
	{
		Player.Boot(dir);
		set();
		EngineHost.Quit();
		return Player.Boot(dir);
	}

	[Fact]
	public void FinishingTheThirtiethLevelDoesTheLevelQuestWhichPaysOnceAndMovesOn()
	{
		var p = Returning(NewDir(), () =>
		{
			PlayerPrefs.SetInt("Finishnum", 29);
			PlayerPrefs.SetInt("Nowlevel", 29);
			PlayerPrefs.SetString("date", DateTime.Now.ToShortDateString());
			PlayerPrefs.SetInt("4_3frogyd", 1);
			PlayerPrefs.SetInt("huaciyd", 1);
		});
		p.Run("call LevelSpecial.guan");
		p.Run("call Theme_start.play");
		p.Run("call rate.guan");
		Assert.Contains("Reach Level 30\n", p.Run("call themeTaskbtn.button"));
		Assert.Contains("qustitem(Clone)#1/jinduText: 29/30\n", p.Output);
		Assert.StartsWith("! questitem is not interactable\n", p.Run("call questitem.GetCoin"));
		p.Run("call Taskcontrol.back");
		foreach (var w in new[] { "CASTLE", "STEAL", "SCALE", "CAST", "LATE", "SEAT" }) p.Run("swipe " + w);
		p.Run("wait 4");
		p.Run("call theme_finishpanl.next");
		p.Run("back");	// level 31's letter-hint guide

		Assert.Contains("qustitem(Clone)#1/jinduText: 30/30\n", p.Run("call themeTaskbtn.button"));
		p.Run("wait 2");
		int coins = PlayerPrefs.GetInt("Totalcoin");
		// the first done quest is held out by the reward guide (RewardYd), after the panel's others
		int guided = p.Run("show Canvas").Split("[questitem").Length - 1;
		p.Run($"call questitem#{guided}.GetCoin");
		Assert.Contains("qustitem(Clone)#1/contentText: Reach Level 80\n", p.Run("wait 2"));
		Assert.Contains("qustitem(Clone)#1/jinduText: 30/80\n", p.Output);
		for (int i = 1; i <= guided; i++)
			Assert.StartsWith($"! questitem#{i} is not interactable\n", p.Run($"call questitem#{i}.GetCoin"));
		p.Run("call Taskcontrol.back");
		Assert.Contains("qustitem(Clone)#1/jinduText: 30/80\n", p.Run("call themeTaskbtn.button"));
		Assert.Equal(coins + 10, PlayerPrefs.GetInt("Totalcoin"));
	}

	// Each quest's target climbs its ladder as it is claimed, the reward and grade with it; at the top it closes (-1).
	[Fact]
	public void AQuestsTargetClimbsItsLadderAsItIsClaimedAndClosesAtTheTop()
	{
		Player.Boot(NewDir());
		var t = taskInformation.instance;
		Assert.Equal(new[] { 30, 150, 1000, 5, 5, 5 }, new[] { Quest.Level, Quest.Tree, Quest.Coin, Quest.Frog, Quest.Letter_Frequency, Quest.Daily_Challenge }.Select(t.GetTaskNum));
		Assert.Equal(10, t.Getcoin(Quest.Level));
		Assert.Equal(80, t.ReFresh(Quest.Level));
		Assert.Equal(20, t.Getcoin(Quest.Level));
		Assert.Equal(1, t.Gride(Quest.Level));
		Assert.Equal(2000, t.ReFresh(Quest.Coin));
		Assert.Equal(20, t.Getcoin(Quest.Coin));
		Assert.Equal(10, t.ReFresh(Quest.Frog));
		Assert.Equal(20, t.ReFresh(Quest.Frog));
		Assert.Equal(350, t.ReFresh(Quest.Tree));

		PlayerPrefs.SetInt("Reachlevel_4_9", 1400);
		Assert.Equal(1900, t.ReFresh(Quest.Level));
		Assert.Equal(-1, t.ReFresh(Quest.Level));
		Assert.Equal(-1, t.GetTaskNum(Quest.Level));
	}

	// Coins spent count toward the coin quest for an English player whose user type has quests, not otherwise; the
	// count reaching its target lights the task button.
	[Fact]
	public void SpentCoinsCountForEnglishQuestPlayersAndADoneCountLightsTheTaskButton()
	{
		var p = Player.Boot(NewDir());
		p.Run("call giftPanl.giftbtn");
		var t = taskInformation.instance;
		scjinbi.single.addcoin(-150);
		Assert.Equal(150, t.TotalCoinsCost);

		ShareClass.languageNow = 1;
		scjinbi.single.addcoin(-10);
		ShareClass.languageNow = 0;
		PlayerPrefs.SetInt("usertype4_0", 10);
		scjinbi.single.addcoin(-10);
		Assert.Equal(150, t.TotalCoinsCost);

		PlayerPrefs.SetInt("usertype4_0", 0);
		Assert.DoesNotContain("ying", p.Run("show Taskbtn"));
		scjinbi.single.addcoin(-850);
		Assert.Equal(1000, t.TotalCoinsCost);
		Assert.Contains("ying", p.Run("show Taskbtn"));
	}

	// The weekend quest: open on Saturdays and Sundays only; its target by the levels finished when it opens, kept for
	// the weekend; its progress the levels finished since; claimed, it closes until the next weekend, a grade higher.
	[Fact]
	public void TheWeekendQuestCountsTheWeekendsLevelsAndClosesOnceClaimed()
	{
		Player.Boot(NewDir());
		var t = taskInformation.instance;
		bool weekend = DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday;
		Assert.Equal(weekend, t.weekflag);
		Assert.Equal(weekend ? 50 : -1, t.getTaskWeek());

		t.weekflag = true;
		PlayerPrefs.DeleteKey("weekendquesttotal_4_9");
		PlayerPrefs.SetString("weekendquestdaily_4_9", DateTime.Now.ToShortDateString());
		PlayerPrefs.SetInt("Finishnum", 160);
		Assert.Equal(40, t.getTaskWeek());
		PlayerPrefs.SetInt("Finishnum", 172);
		Assert.Equal(40, t.getTaskWeek());
		Assert.Equal(12, t.getTotal(Quest.Weeklevel));
		Assert.Equal(100, t.Getcoin(Quest.Weeklevel));

		Assert.Equal(-1, t.ReFresh(Quest.Weeklevel));
		Assert.Equal(1, t.Gride(Quest.Weeklevel));
		t.initWeek();
		Assert.False(t.weekflag);
		Assert.Equal(-1, t.getTaskWeek());
		Assert.Equal(0, t.NewQuestflag);
	}

	// The panel lists the letter-frequency quest once its guide is done, and no quest at the top of its ladder.
	[Fact]
	public void ThePanelListsTheLetterQuestAfterItsGuideAndNoClosedQuest()
	{
		var p = Returning(NewDir(), () =>
		{
			PlayerPrefs.SetInt("buykeyyd4_6", -1);
			PlayerPrefs.SetInt("Reachlevel_4_9", -1);
		});
		p.Run("call LevelSpecial.guan");
		string panel = p.Run("call themeTaskbtn.button");
		Assert.Contains("contentText: Use 5 Letter-Frequency Hints\n", panel);
		Assert.DoesNotContain("Reach Level", panel);
	}
}
