using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The first-time guides and the news popups: the swipe guide (huaciYd) on a new player's first level, the hint guide
// (hintyd) on a new player's first wrong word once two levels are done, the buttons guide (btnchangeYd) and "What's New" (gengxpanl) for a player from an old version,
// the update reminder, the weekly gift (giftPanl). English level 1 is TEA (AT, ATE, EAT, TEA), level 2's letters are TWON,
// level 3's ETON.
public class GuideTests
{
	// A new player (past the starting gift and the swipe guide) with `finished` levels done, on the next one in the given look.
	static Player NewPlayerAfter(string dir, int finished, int themetype = 1)
	{
		var p = Player.Boot(dir);
		p.Run("call giftPanl.giftbtn");
		PlayerPrefs.SetInt("huaciyd", 1);
		PlayerPrefs.SetInt("Themetype", themetype);
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, finished);
		PlayerPrefs.SetInt(ShareClass.NOWL, finished);
		EngineHost.Quit();
		p = Player.Boot(dir);
		p.Run(themetype == 0 ? "call Startcontrol.play" : "call Theme_start.play");
		return p;
	}

	static int Shown() => GameScene.single.Wordv.Sum(w => w.Count(v => v.Vtype != 0));

	[Fact]
	public void ANewPlayersFirstLevelShowsTheSwipeGuideUntilItsWordIsSwipedAndNeverAgain()
	{
		string dir = StartTests.NewDataDir();
		var p = Player.Boot(dir);
		p.Run("call giftPanl.giftbtn");
		string level = p.Run("call Theme_start.play");
		Assert.Contains("popups huaciYd\n", level);
		Assert.Contains("Canvas/zhepanl/huaciYd(Clone)/t: Swipe from A to T to spell AT!\n", level);

		// under the mask only the word's two keys take the swipe
		Assert.Contains("popups none\n", p.Run("swipe ATE"));
		Assert.Equal(new[] { "AT" }, GameScene.single.WordFinish);
		EngineHost.Quit();

		p = Player.Boot(dir);
		Assert.DoesNotContain("huaciYd", p.Run("call Theme_start.play"));
	}

	[Fact]
	public void ANewPlayersFirstWrongWordAfterTwoLevelsOpensTheHintGuideOnceAndBackClosesItBeforeThePause()
	{
		var p = NewPlayerAfter(StartTests.NewDataDir(), 1);
		Assert.Contains("Canvas/tishi/Text: Wrong Word Length!\n", p.Run("swipe NO"));
		Assert.DoesNotContain("popups", p.Output);

		p = NewPlayerAfter(StartTests.NewDataDir(), 2);
		Assert.Contains("popups hintyd\n", p.Run("swipe NO"));
		Assert.Contains("Canvas/zhepanl/hintyd(Clone)/hintTran/hinttext: 100\n", p.Output);
		Assert.Contains("popups none\n", p.Run("back"));
		Assert.Contains("Canvas/Mulhint/hintTran/hinttext: 100\n", p.Output);
		Assert.Equal(1, PlayerPrefs.GetInt("hintyd"));

		Assert.Contains("Canvas/tishi/Text: Wrong Word Length!\n", p.Run("swipe NO"));
		Assert.DoesNotContain("hintyd", p.Output);
		Assert.Contains("popups Pause\n", p.Run("back"));
	}

	[Fact]
	public void TheHintButtonUnderTheGuideClosesItAndGivesItsHintFree()
	{
		var p = NewPlayerAfter(StartTests.NewDataDir(), 2, 0);
		Assert.Contains("popups hintyd\n", p.Run("swipe NO"));

		Assert.Contains("popups none\n", p.Run("call GameScene.hintbtn"));
		Assert.Equal(1, Shown());
		Assert.Equal(200, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void APlayerFromAnOldVersionGetsWhatsNewThenTheWeeksGiftThenTheLevelsGuidesOneALaunchEachOnce()
	{
		string dir = StartTests.NewDataDir();
		Player.Boot(dir);
		PlayerPrefs.SetFloat("banben", 3.9f);
		PlayerPrefs.SetFloat("lbanben", 3.5f);
		PlayerPrefs.SetString("giftday", DateTime.Now.ToShortDateString());
		// (one who bought once: no special offer first; the frog's guide seen)
		PlayerPrefs.SetInt("hsales", 1);
		PlayerPrefs.SetInt("4_3frogyd", 1);
		PlayerPrefs.SetInt("weekquestyd4_9", 1); // (and the weekend quest's guide, shown on weekends only)
		PlayerPrefs.SetInt(ShareClass.NOWL, 3);
		PlayerPrefs.Save();

		var p = Player.Boot(dir);
		Assert.Contains("popups gengxPanl\n", p.Output);
		Assert.Contains("Canvas/zhepanl/gengxPanl(Clone)/title: What's New\n", p.Output);
		Assert.Contains("Canvas/zhepanl/GiftPanl(Clone)/content: Here is your daily gift!\n", p.Run("call gengxpanl.getorUpdate"));
		Assert.Contains("Canvas/jinbiscbtn/cointext: 200\n", p.Run("call giftPanl.giftbtn"));
		Assert.Equal(DateTime.Now.Date.AddDays(NewCelue.giftday), Convert.ToDateTime(PlayerPrefs.GetString("giftday")).Date);
		Assert.Equal(5.2f, PlayerPrefs.GetFloat("banben"));

		Assert.Contains("popups btnchangeYd\n", p.Run("call Theme_start.play"));
		Assert.Contains("popups none\n", p.Run("back"));
		EngineHost.Quit();

		p = Player.Boot(dir);
		Assert.DoesNotContain("popups", p.Output);
		Assert.Contains("popups QuestYd\n", p.Run("call Theme_start.play"));
	}

	[Fact]
	public void TheUpdateReminderOfAVersionTheConfigForcesCannotBeClosed()
	{
		var p = Player.Boot(StartTests.NewDataDir());
		p.Run("call giftPanl.giftbtn");
		p.Run("wait 1");
		NewCelue.single.config.Update.Type[0].RemindVersion = "52";
		NewCelue.single.config.Update.Type[0].RemindTimes = 100;

		Assert.True(gengxpanl.gxts());
		Assert.Contains("Canvas/zhepanl/gengxPanl(Clone)/title: NEW VERSION\n", p.Run("wait 1"));
		Assert.Contains("Canvas/zhepanl/gengxPanl(Clone)/button: Update\n", p.Output);
		Assert.Equal("", p.Run("back"));
		Assert.Equal("", p.Run("call gengxpanl.getorUpdate"));
	}
}
