using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The daily challenge: its calendar (DailySence, DailyControl, CalendarPanl), the day's three puzzles (DailyGame,
// dailyfinish) and the month's star prize (DailyReward); DailySave's calendar rules.
public class DailyTests
{
	static string NewDataDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "daily-" + Guid.NewGuid())).FullName;

	// The three puzzles of the first daily level (test_levels 0, 100, 200).
	static readonly string[][] Puzzles = { new[] { "WEAR", "ARE", "AWE" }, new[] { "STICK", "SICK", "ITS" }, new[] { "SENIOR", "NOISE", "IRON" } };

	[Fact]
	public void TodaysPuzzlesPlayToTheEndTheCalendarShowsTheDaySolvedAndTheMonthPrizePaysOnce()
	{
		// a player past the unlock (32 levels) who earned 3 stars on another day of this month
		string dir = NewDataDir();
		Player.Boot(dir);
		PlayerPrefs.SetInt("Finishnum", 32);
		PlayerPrefs.SetInt("Nowlevel", 32);
		int today = DateTime.Now.Day, other = today % 28 + 1;
		DailySave.GetCurrentMonth.Days.Add(new DayBean { Day = other, xing = 3 });
		DailySave.Save();
		EngineHost.Quit();
		var p = Player.Boot(dir);
		Assert.Contains("popups dailyOpen", p.Output);

		Assert.Contains("Canvas/daytishi/playtishi: DAILY CHALLENGE - 0/3\n", p.Run("call DailyOpen.Gobtn"));
		p.Run("call DailyControl.play");
		Assert.Equal("Game2", EngineHost.ActiveScene);
		p.Run("back");
		foreach (var words in Puzzles)
		{
			foreach (var w in words) p.Run("swipe " + w);
			p.Run("wait 5");
			p.Run("call dailyfinish.next");
		}

		Assert.Equal("DailySence", EngineHost.ActiveScene);
		Assert.Contains("Canvas/playbtn/playtext: FINISHED\n", p.Output);
		Assert.Contains("Canvas/daytishi/playtishi: DAILY CHALLENGE - 3/3\n", p.Output);
		Assert.Equal(1, taskInformation.instance.TotalDaily);
		string days = p.Run("show Content");
		foreach (int day in new[] { today, other })
			Assert.Contains($"t [Text] \"{day}\"\n    xingpanl\n      xing0\n      xing1\n      xing2\n", days);
		Assert.Equal(2, days.Split("xingpanl").Length - 1);
		int coins = PlayerPrefs.GetInt("Totalcoin");
		p.Run("call DailyReward.getCoin");
		Assert.Equal(coins + 30, PlayerPrefs.GetInt("Totalcoin"));
		p.Run("call DailyReward.getCoin");
		p.Run("call DailyControl.play");
		Assert.Equal("Start2", EngineHost.ActiveScene);
		Assert.Equal(coins + 30, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Equal(3, DailySave.GetDayNow().xing);
	}

	// A saved calendar: (year, month, its days as day => stars, its uncollected prizes); the newest date it was opened.
	static void Calendar(DateTime newest, params (int year, int month, Dictionary<int, int> days, int[] prizes)[] months)
	{
		EngineHost.Reset(NewDataDir());
		var c = new Calendar { Years = new List<YearBean>(), NewestDate = newest.ToShortDateString() };
		foreach (var m in months)
		{
			if (c.Years.LastOrDefault()?.yearNum != m.year) c.Years.Add(new YearBean { yearNum = m.year, Months = new List<MonthBean>() });
			c.Years.Last().Months.Add(new MonthBean { MonthNum = m.month, Getxing = m.prizes.ToList(),
				Days = m.days.Select(d => new DayBean { Day = d.Key, xing = d.Value }).ToList() });
		}
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "CalendarJson"), JsonUtility.ToJson(c));
		DailySave.init();
	}

	static readonly Dictionary<int, int> NoDays = new Dictionary<int, int>();

	[Fact]
	public void MonthArrowsCrossTheYearAndStopAtTheFirstMonthOnlyTodayIsPlayable()
	{
		var now = DateTime.Now;
		Calendar(now, (now.Year - 1, 1, NoDays, new int[0]));
		Assert.Equal(new point(now.Year, now.Month), DailySave.GetCurrent);

		for (int i = 0; i < now.Month; i++) Assert.True(DailySave.MoveMonth(-1));
		Assert.Equal(new point(now.Year - 1, 12), DailySave.GetCurrent);
		Assert.Equal("December", DailySave.monthStr());
		Assert.Equal(-1, DailySave.CompareNew(1));
		for (int i = 0; i < 10; i++) Assert.True(DailySave.MoveMonth(-1));
		Assert.False(DailySave.MoveMonth(-1));
		Assert.Equal(DailySave.Getfirst, DailySave.GetCurrent);

		DailySave.resetCurrent();
		int last = DateTime.DaysInMonth(now.Year, now.Month);
		Assert.Equal(0, DailySave.CompareNew(now.Day));
		Assert.Equal(Math.Sign(1 - now.Day), Math.Sign(DailySave.CompareNew(1)));
		Assert.Equal(Math.Sign(last - now.Day), Math.Sign(DailySave.CompareNew(last)));
	}

	[Fact]
	public void TheArrowTowardAMonthWithAnUncollectedPrizeGoesStraightThereAndTheNewDaysSecondReadCountsItOnce()
	{
		var now = DateTime.Now;
		Calendar(now, (now.Year - 1, now.Month, new Dictionary<int, int> { [1] = 3, [2] = 3 }, new[] { 0 }));
		DailySave.init();
		Assert.Equal(-1, DailySave.getCoinmonth());

		DailySave.MoveMonth(-1);
		Assert.Equal(new point(now.Year - 1, now.Month), DailySave.GetCurrent);
		Assert.Equal(0, DailySave.getCoinmonth());
		DailySave.removeCoinmonth();
		Assert.False(DailySave.haveCoinmonth());
	}

	[Fact]
	public void TodayIsAddedOnceAndTheLastPlayedDaysStarsAreReportedOnTheNextDay()
	{
		var now = DateTime.Now;
		var yesterday = now.AddDays(-1);
		Calendar(yesterday, (now.Year, now.Month, new Dictionary<int, int> { [yesterday.Day] = 2 }, new int[0]));
		Assert.Equal(2, DailySave.PreviousDay(yesterday.Date));
		Assert.Equal(4, DailySave.PreviousDay(now.AddDays(-2).Date));
		DayBean day = DailySave.GetDayNow();
		Assert.Equal((now.Day, 0), (day.Day, day.xing));
		Assert.Same(day, DailySave.GetDayNow());
		Assert.Equal(2, DailySave.GetCurrentMonth.Days.Count);

		// the new month has no day yet: the last day of the month before
		var before = now.AddMonths(-1);
		Calendar(yesterday, (before.Year, before.Month, new Dictionary<int, int> { [28] = 3 }, new int[0]));
		Assert.Equal(3, DailySave.PreviousDay(yesterday.Date));
	}
}
