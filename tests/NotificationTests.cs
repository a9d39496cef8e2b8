using System;
using System.IO;
using System.Linq;
using StandIns;
using UnityEngine;
using Xunit;

// The notifications scheduled when the app leaves (tuisong, NewCelue.sentNotice), the analytics events
// (StasticsReporter through GameAnalytics) and a test build's event log and switches (testEvent, cheluetest).
public class NotificationTests
{
	static string NewDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "notice-" + Guid.NewGuid())).FullName;

	// What the stand-ins were asked while the command ran.
	static string[] Asked(Player p, string command)
	{
		int n = Host.Asked.Count;
		p.Run(command);
		return Host.Asked.Skip(n).ToArray();
	}

	[Fact]
	public void LeavingALevelSchedulesItsNotificationsComingBackRemovesTheFloatingOneAndTheLevelReportsItsCompletion()
	{
		string dir = NewDir();
		var p = Player.Boot(dir);
		p.Run("call Theme_start.play");
		p.Run("swipe AT");
		p.Run("swipe ATE");
		var asked = Asked(p, "pause");
		Assert.Equal("Notification: cancel all", asked[0]);
		Assert.Equal(new[] { "Your daily puzzle is ready!", "The word EAT is still waiting for you!", "A gift is waiting for you!", "A gift is waiting for you!" },
			asked.Where(a => a.StartsWith("Notification in ")).Select(a => a.Split(": ").Last()));
		Assert.Equal(new[] { "Phone: com.zb.notificationview.FloatNotificationManager.removeNotificationView()" },
			Asked(p, "resume").Where(a => a.StartsWith("Phone") || a.StartsWith("Notification")));

		p.Run("swipe EAT");
		p.Run("swipe TEA");
		Assert.Contains("GameAnalytics: Levels_English:English1_1000:1", Asked(p, "wait 5"));
		// the app's end schedules them too and saves the time played
		Assert.Contains("Notification: cancel all", Asked(p, "quit"));
		Assert.Empty(EngineHost.Errors);
		int played = jiluActivetime.totaltime;
		Player.Boot(dir);
		Assert.Equal(played, PlayerPrefs.GetInt("activetime"));
	}

	[Fact]
	public void NotificationsComeAtEightInTheEveningInThePlayersLanguageAndNotNearTheLastLevel()
	{
		var p = Player.Boot(NewDir(), SystemLanguage.German);
		var asked = Asked(p, "pause");
		DateTime now = DateTime.Now;
		var first = TimeSpan.Parse(asked.First(a => a.StartsWith("Notification in ")).Split(' ')[2].TrimEnd(':'));
		Assert.InRange((now + first - now.Date.AddDays(1).AddHours(20)).TotalSeconds, -5, 5);
		Assert.Contains("Notification in " + (first + TimeSpan.FromDays(1)) + ": WordConnect: Dein tägliches Rätsel wartet!", asked);
		Assert.Contains("Notification in " + (first + TimeSpan.FromDays(6)) + ": WordConnect: Ein Geschenk wartet auf dich!", asked);
		// the floating notification: the daily puzzle's type 3, the others 1
		Assert.Equal(new[] { "send(1, 3,", "send(3, 1,", "send(7, 1," },
			asked.Where(a => a.Contains(".send(")).Select(a => a.Substring(a.IndexOf("send("), 10)));
		p.Run("resume");

		PlayerPrefs.SetInt(ShareClass.FINISHNUM, ShareClass.Guannum - 4);
		Assert.DoesNotContain(Asked(p, "pause"), a => a.StartsWith("Notification"));
	}

	[Fact]
	public void ATestBuildLogsTheEventsInItsPanelAndItsSwitchesSetCoinsLevelsAndCountry()
	{
		var p = Player.Boot(NewDir(), testMode: true);
		int coins = PlayerPrefs.GetInt("Totalcoin");
		foreach (var typed in new[] { "500", "123", "in" })
		{
			p.Run("type t " + typed);
			p.Run("call cheluetest.button");
		}
		Assert.Equal(coins + 500, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Equal(new[] { 123, 123, 23 }, new[] { ShareClass.FINISHNUM, ShareClass.NOWL, ShareClass.DAILYLEVEL }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("in", PlayerPrefs.GetString("Contry"));
		Assert.True(PlayerPrefs.HasKey("discounttype4_6"));

		string log = p.Run("show testEvent");
		Assert.Contains("Country_NewUser:us", log);
		Assert.Contains("国家:in", log);
		Assert.DoesNotContain(Host.Asked, a => a.StartsWith("GameAnalytics"));
		Assert.Empty(EngineHost.Errors);

		// a player marked as rubbish reports nothing
		p = Player.Boot(NewDir());
		PlayerPrefs.SetInt("rubbishusers4_8", 1);
		Assert.DoesNotContain(Asked(p, "call SettingP.Opentn Setting"), a => a.StartsWith("GameAnalytics"));
	}
}
