using System;
using System.Text.RegularExpressions;
using ConfigUtility;
using StandIns;
using UnityEngine;
using Xunit;

// Ads through the ad stand-in (AD): the interstitial after a level, the rewarded videos (the free coins, the chapter's
// double bonus) and the free video's limits (chelue.freenumb, freetime, freecoin from the config's Video strategy).
public class AdTests
{
	static Player NewPlayer(string country = "US") => ShopTests.NewPlayer(country);

	// The player's next start (these ints set), the day's reward taken, the guides seen and no rating asked.
	static Player Returning(string country, params (string key, int value)[] ints)
	{
		NewPlayer(country);
		PlayerPrefs.SetString("date", DateTime.Now.ToShortDateString());
		PlayerPrefs.SetInt("hintyd", 1);
		PlayerPrefs.SetInt("huaciyd", 1);
		PlayerPrefs.SetInt("rted", 1);
		PlayerPrefs.SetInt("weekquestyd4_9", 1); // the weekend quest's guide seen: the same screens on any day
		foreach (var (key, value) in ints) PlayerPrefs.SetInt(key, value);
		EngineHost.Quit();
		return Player.Boot(Application.persistentDataPath, country: country);
	}

	// English level 5 (PLAE) ends chapter 1; level 11 is DTEI.
	static string Play(Player p, params string[] words)
	{
		p.Run("call Theme_start.play");
		foreach (var w in words) p.Run("swipe " + w);
		return p.Run("wait 10");
	}

	[Fact]
	public void TheFreeCoinsVideoPaysOnceAndTheNextWaitsForTheFreeTime()
	{
		var p = NewPlayer();
		Assert.Contains("popups jilijiangli\n", p.Run("call Adbtn.jili"));
		Assert.Contains("Ads: show rewarded video", Host.Asked);
		Assert.Contains("Canvas/jinbiscbtn/cointext: 225\n", p.Run("call jilijiangli.getcoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("jilibofangnum"));
		// the next video is loaded a minute later; until the free time (30 minutes here) has passed it can't be watched
		Assert.Contains("nothing named Adbtn", p.Run("show Adbtn"));
		Assert.Matches(@"Canvas/Adbtn/timetext: 2\d:\d\d\n", p.Run("wait 61"));
		Assert.Contains("popups VideoWatch\n", p.Run("call Adbtn.jili"));
		Assert.Contains("VideoWatch is not interactable", p.Run("call VideoWatch.watchbtn"));
		Assert.Equal(225, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AVideoClosedEarlyPaysNothing()
	{
		var p = NewPlayer();
		ConfigUtilityClient.CloseNextVideo = true;
		Assert.DoesNotContain("jilijiangli", p.Run("call Adbtn.jili"));
		Assert.Contains("Ads: show rewarded video, closed early", Host.Asked);
		Assert.Equal(200, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Equal(0, PlayerPrefs.GetInt("jilibofangnum"));
		Assert.Equal("", PlayerPrefs.GetString("Freetime"));

		// the chapter's double bonus closed early: nothing doubled, and the next video pays the free coins, not the bonus
		p = Returning("US", ("Nowlevel", 4), ("Finishnum", 4));
		Play(p, "LEAP", "PALE", "PEA", "APE");
		int coins = PlayerPrefs.GetInt("Totalcoin");
		ConfigUtilityClient.CloseNextVideo = true;
		p.Run("call theme_finishpanl.watchDoubleBonusVideo");
		Assert.Equal(coins, PlayerPrefs.GetInt("Totalcoin"));
		p.Run("call theme_finishpanl.next");
		p.Run("back");
		p.Run("call theme_Pause.Home");
		p.Run("wait 61");
		Assert.Contains("popups jilijiangli\n", p.Run("call Adbtn.jili"));
	}

	[Fact]
	public void TheChaptersDoubleBonusVideoPaysTheChaptersCoinsAgainOnce()
	{
		var p = Returning("US", ("Nowlevel", 4), ("Finishnum", 4));
		var shown = Play(p, "LEAP", "PALE", "PEA", "APE");
		Assert.Contains("popups finishpanl\n", shown);
		// the chapter's coins, shown in its box
		int chapter = int.Parse(Regex.Match(shown, @"chapterPanl/coin/Text: \+(\d+)\n").Groups[1].Value);
		int before = PlayerPrefs.GetInt("Totalcoin");
		p.Run("call theme_finishpanl.watchDoubleBonusVideo");
		Assert.Equal(before + chapter, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Contains("is not interactable", p.Run("call theme_finishpanl.watchDoubleBonusVideo"));
		Assert.Single(Host.Asked, a => a.StartsWith("Ads: show rewarded video"));
	}

	[Fact]
	public void TheInterstitialShowsAfterALevelBeforeTheFinishPopupForANonPayingPlayerOnly()
	{
		var p = Returning("US", ("Nowlevel", 10), ("Finishnum", 10));
		Assert.Contains("popups finishpanl\n", Play(p, "DIET", "EDIT", "TIDE", "TIE", "DIE"));
		Assert.Contains("Ads: show interstitial 0", Host.Asked);

		p = Returning("US", ("Nowlevel", 10), ("Finishnum", 10), ("hsales", 2));
		Assert.Contains("popups finishpanl\n", Play(p, "DIET", "EDIT", "TIDE", "TIE", "DIE"));
		Assert.DoesNotContain(Host.Asked, a => a.StartsWith("Ads: show interstitial") || a.StartsWith("Ads: show banner"));

		// a paying player's bottom buttons move down into the banner's room, each by its own (narrow screen: 50, type 1: 80 more)
		var buttons = new[] { new GameObject("b1", typeof(BtnInBottomAdjust)), new GameObject("b2", typeof(BtnInBottomAdjust)) };
		foreach (var b in buttons) b.GetComponent<BtnInBottomAdjust>().type = 1;
		p.Run("wait 1");
		Assert.All(buttons, b => Assert.Equal(-130f, b.GetComponent<RectTransform>().anchoredPosition.y));
	}

	// Past chelue.freenumb videos a day the free coins are gone (the lottery's video may still play); the next day counts
	// again. A free time further off than chelue.freetime (the clock turned back) hides them too; past four hours it is
	// set again to one free time from now.
	[Fact]
	public void TheFreeVideosAreLimitedADayAndByTheFreeTime()
	{
		var p = Returning("US");
		Assert.Equal(15, chelue.freenumb);
		PlayerPrefs.SetInt("jilibofangnum", 14);
		Assert.True(Adbtn.AboutJili());
		PlayerPrefs.SetInt("jilibofangnum", 15);
		Assert.False(Adbtn.AboutJili());
		Assert.True(AD.ad.Hascash(true));

		PlayerPrefs.SetString("anzhuandate", DateTime.Now.AddDays(-1).ToShortDateString());
		p.Run("quit");
		p = Player.Boot(Application.persistentDataPath);
		Assert.Equal(0, PlayerPrefs.GetInt("jilibofangnum"));
		Assert.Contains("Adbtn [Adbtn]", p.Run("show Adbtn"));

		PlayerPrefs.SetString("Freetime", DateTime.Now.AddMinutes(20).ToString("yyyy-MM-dd HH:mm:ss"));
		Assert.True(Adbtn.AboutJili());
		Assert.InRange(Adbtn.jilitime, 1190, 1200);
		string later = DateTime.Now.AddMinutes(45).ToString("yyyy-MM-dd HH:mm:ss");
		PlayerPrefs.SetString("Freetime", later);
		Assert.False(Adbtn.AboutJili());
		Assert.Equal(later, PlayerPrefs.GetString("Freetime"));
		PlayerPrefs.SetString("Freetime", DateTime.Now.AddHours(5).ToString("yyyy-MM-dd HH:mm:ss"));
		Assert.False(Adbtn.AboutJili());
		Assert.InRange(Convert.ToDateTime(PlayerPrefs.GetString("Freetime")) - DateTime.Now, TimeSpan.FromMinutes(29), TimeSpan.FromMinutes(30));
	}

	// The free video's terms from the config's Video strategy (NewCelue.initVedio): a paying country's player 25 coins,
	// 15 videos 30 minutes apart in the first three days, then 12 an hour apart; elsewhere 20 coins; Canada's test group
	// (Test_Video) the terms of its type, kept in the prefs.
	[Fact]
	public void TheFreeVideosTermsComeFromTheConfigByCountryDayAndTestGroup()
	{
		NewPlayer("CA");
		Assert.Contains(PlayerPrefs.GetInt("videonumber5_0"), new[] { 11, 12 });
		Assert.Equal((PlayerPrefs.GetInt("videocoins5_0"), PlayerPrefs.GetInt("videotimes5_0"), PlayerPrefs.GetInt("videotimeinterval5_0")),
			(chelue.freecoin, chelue.freenumb, chelue.freetime));
		NewPlayer("FR");
		Assert.Equal((20, 12, 60), (chelue.freecoin, chelue.freenumb, chelue.freetime));

		Returning("US", ("Finishnum", 301));
		Assert.Equal((20, 12, 60), (chelue.freecoin, chelue.freenumb, chelue.freetime));
		NewPlayer();
		Assert.Equal((25, 15, 30), (chelue.freecoin, chelue.freenumb, chelue.freetime));
		PlayerPrefs.SetString("anzhuandate", DateTime.Now.AddDays(-5).ToShortDateString());
		EngineHost.Quit();
		Player.Boot(Application.persistentDataPath);
		Assert.Equal((25, 12, 60), (chelue.freecoin, chelue.freenumb, chelue.freetime));
	}

	// NewCelue.isplayAd: a paying country's player sees one every second level from level 11, others from level 7.
	[Fact]
	public void TheInterstitialsLevelsDependOnTheCountry()
	{
		bool At(int guan) { ShareClass.guan = guan; return NewCelue.single.isplayAd(); }
		Returning("US");
		Assert.Equal(new[] { false, true, false, true }, new[] { At(9), At(10), At(11), At(12) });

		Returning("FR");
		Assert.Equal(new[] { false, true, false }, new[] { At(5), At(6), At(7) });
	}
}
