using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using StandIns;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The shop and the offers (Spesale, SpesaleTwenty, LevelSpecial, NormalTwenty, RemoveAds, the hint discount) through the
// store stand-in: unavailable unless a test's switch opens it for one purchase.
public class ShopTests
{
	internal static Player NewPlayer(string country = "US")
	{
		var p = Player.Boot(Directory.CreateTempSubdirectory("shop-").FullName, country: country);
		p.Run("call giftPanl.giftbtn");
		p.Run("wait 1");
		return p;
	}

	// A player who installed the game daysAgo (and has these ints; the swipe's guide seen), at the next start of the app.
	static Player Returning(int daysAgo, params (string key, int value)[] ints)
	{
		var p = NewPlayer();
		PlayerPrefs.SetString("anzhuandate", DateTime.Now.AddDays(-daysAgo).ToShortDateString());
		PlayerPrefs.SetInt("huaciyd", 1);
		PlayerPrefs.SetInt("weekquestyd4_9", 1); // the weekend quest's guide seen: the same screens on any day
		foreach (var (key, value) in ints) PlayerPrefs.SetInt(key, value);
		p.Run("quit");
		return Player.Boot(Application.persistentDataPath);
	}

	[Fact]
	public void AShopPurchaseEndsInTheFailedPurchasePopupWithNothingGranted()
	{
		var p = NewPlayer();

		Assert.Contains("popups shangc\n", p.Run("tap jinbiscbtn"));
		Assert.Contains("GameAnalytics: PurchaseButton:StoreIcon", Host.Asked);
		var shown = p.Run("call shangcParent.buyAction 3");
		Assert.Contains("popups PurchaseFailTanChuang\n", shown);
		Assert.Contains("PurchaseFailTanChuang(Clone)/content: Store is Unavailable. Please Try Again!\n", shown);
		Assert.Contains("popups none\n", p.Run("call PurchaseFailedTanChuang.continuePurchase"));
		Assert.Equal(200, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Equal(0, PlayerPrefs.GetInt("hsales"));
		// neither the shop nor the popup is left behind
		Assert.Contains("popups quit\n", p.Run("back"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheStoreOpenedForOnePurchaseGrantsThePackAndTheReceiptCheckHereDecidesTheReport()
	{
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		var port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		var answers = new Queue<string>(new[] { "yes", "no" });
		var receipts = new List<string>();
		using var server = new HttpListener();
		server.Prefixes.Add($"http://127.0.0.1:{port}/");
		server.Start();
		Task.Run(async () =>
		{
			while (server.IsListening)
			{
				var c = await server.GetContextAsync();
				receipts.Add(Encoding.UTF8.GetString(Convert.FromBase64String(c.Request.QueryString["inapp_purchase_data"])));
				var body = Encoding.UTF8.GetBytes(answers.Dequeue());
				c.Response.OutputStream.Write(body);
				c.Response.Close();
			}
		});
		var address = EngineHost.ServerAddress;
		EngineHost.ServerAddress = $"http://127.0.0.1:{port}";
		try
		{
			var p = NewPlayer();
			UnityPurchasing.AcceptNextPurchase = true;
			p.Run("call shangcParent.shangcbtn true");
			// the store was unavailable at the start: the game asks for it again, the player tries again
			Assert.Contains("popups PurchaseFailTanChuang\n", p.Run("call shangcParent.buyAction 3"));
			p.Run("call PurchaseFailedTanChuang.continuePurchase");
			p.Run("call shangcParent.shangcbtn true");

			Assert.Contains("Canvas/jinbiscbtn/cointext: 3200\n", p.Run("call shangcParent.buyAction 3"));
			Assert.Equal(4, PlayerPrefs.GetInt("hsales"));
			Assert.Contains("Ads: banner hidden", Host.Asked);
			Assert.Contains("\"productId\":\"com.crossword.bible.cookies.find.english.tie10\"", receipts.Single());
			Assert.StartsWith("Kochava: Purchase Store 3000 9.9", Host.Asked.Single(a => a.StartsWith("Kochava")));

			// the switch is spent: the next purchase fails, nothing granted
			p.Run("call shangcParent.shangcbtn true");
			Assert.Contains("popups none\n", p.Run("call shangcParent.buyAction 0"));
			Assert.Equal(3200, PlayerPrefs.GetInt("Totalcoin"));

			// a receipt the server refuses: the coins stay, the player is marked, nothing reported
			UnityPurchasing.AcceptNextPurchase = true;
			p.Run("call shangcParent.shangcbtn true");
			p.Run("call shangcParent.buyAction 0");
			Assert.Equal(3450, PlayerPrefs.GetInt("Totalcoin"));
			Assert.Equal(1, PlayerPrefs.GetInt("rubbishusers4_8"));
			Assert.Single(Host.Asked, a => a.StartsWith("Kochava"));
		}
		finally { EngineHost.ServerAddress = address; server.Stop(); }
	}

	[Fact]
	public void TheSpecialOfferRunsAnHourOnSpecialsTimerFromTheDayAfterTheInstall()
	{
		Assert.Contains("nothing named specialbtn", NewPlayer().Run("show specialbtn"));

		var p = Returning(5);
		Assert.Matches(@"Canvas/specialbtn/timeText: 59:5\d\n", p.Output);
		var shown = p.Run("call Special.open");
		Assert.Contains("popups Spesale\n", shown);
		Assert.Matches(@"Spesale\(Clone\)/timeText: 59:5\d\n", shown);
		Assert.Contains("Spesale(Clone)/nowM: $ 1.99\n", shown);
		Assert.Contains("Spesale(Clone)/coin: 1000\n", shown);
		Assert.Contains("popups PurchaseFailTanChuang\n", p.Run("call Spesale.buy"));

		// from the twentieth day the offer is the twenty-dollar look
		Assert.Contains("popups SpesaleTwenty\n", Returning(25).Run("call Special.open"));

		// the offer ran out on an earlier day and the next is days away: a player short of coins gets the special timer's 25 minutes
		p = Returning(5, ("Totalcoin", 100));
		PlayerPrefs.SetString("sctime", DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss"));
		PlayerPrefs.SetString("speDate", DateTime.Now.AddDays(2).ToShortDateString());
		Assert.Matches(@"shangc\(Clone\)/timeText: 24:5\d\n", p.Run("tap jinbiscbtn") + p.Run("wait 3"));
		Assert.Empty(EngineHost.Errors);

		// on the install day it starts at the fourth level's end, counting down in the level's shop
		p = NewPlayer();
		PlayerPrefs.SetInt("huaciyd", 1);
		PlayerPrefs.SetInt(ShareClass.NOWL, 3);
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 3);
		p.Run("call Theme_start.play");
		p.Run("call Frogyd.guanbi");
		foreach (var w in GameScene.single.LevelWord.ToList()) p.Run("swipe " + w);
		p.Run("wait 8");
		Assert.Contains("Canvas/specialbtn/timeText: 01:00:00\n", p.Run("call theme_finishpanl.next"));
		Assert.Empty(EngineHost.Errors);
		p.Run("tap jinbisc");
		Assert.Matches(@"shangc\(Clone\)/timeText: 59:5\d\n", p.Run("wait 3"));
	}

	[Fact]
	public void LevelSpecialOpensAtTheDaysSecondStartAndNeverForABuyer()
	{
		var p = Returning(0);
		Assert.Contains("popups LevelSpecial\n", p.Output);
		Assert.Contains("LevelSpecial(Clone)/btnText: NOW $ 1.99\n", p.Output);
		Assert.Contains("popups PurchaseFailTanChuang\n", p.Run("call LevelSpecial.buy"));

		Assert.DoesNotContain("LevelSpecial", Returning(0, ("hsales", 2)).Output);
	}

	[Fact]
	public void ALevelsStartOpensTheOfferWhoseTurnItIs()
	{
		// the start screen and each level's start count one (specoallevel5_1)
		Assert.Contains("popups LevelSpecial\n", Returning(5, ("specoallevel5_1", 8)).Run("call Theme_start.play"));
		Assert.Contains("popups NormalTwenty\n", Returning(12, ("specoallevel5_1", 1)).Run("call Theme_start.play"));
		var p = Returning(5, ("Nowlevel", 7));
		var shown = p.Run("call Theme_start.play");
		Assert.Contains("Canvas/GameControl/title: Level 8\n", shown);
		Assert.Contains("popups RemoveAds\n", shown);
		Assert.Contains("popups PurchaseFailTanChuang\n", p.Run("call RemoveAds.buy"));
	}

	// The player leaves the app and comes back: an interstitial shows, and its closing comes back to the game again.
	static string LeaveAndComeBack(Player p)
	{
		p.Run("pause");
		p.Run("resume");
		p.Run("pause");
		return p.Run("resume");
	}

	[Fact]
	public void TheHintDiscountOpensInIndiaOnTheConfigsDayOnce()
	{
		var today = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
		var p = NewPlayer("IN");
		NewCelue.single.config.Strategies.Test_India_HintDiscount_V4_6 = today;
		var shown = LeaveAndComeBack(p);
		Assert.Contains("popups hintDiscount\n", shown);
		Assert.Matches(@"hintDiscount\(Clone\)/content: Hints are (20|50)% off today!\n", shown);
		p.Run("call Discount.guan");
		Assert.DoesNotContain("hintDiscount", LeaveAndComeBack(p));

		p = NewPlayer();
		NewCelue.single.config.Strategies.Test_India_HintDiscount_V4_6 = today;
		Assert.DoesNotContain("hintDiscount", LeaveAndComeBack(p));
	}
}
