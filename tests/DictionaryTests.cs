using System;
using System.IO;
using UnityEngine;
using Xunit;

// A word's meaning: a tap on a word's cell in an English level (gameCtroP.CiJieshi), DictionaryBuy, DictionaryPanl,
// the first-time guide (Dicyd), the dictionary data (DictionaryValue). Level 1 is AT (cells 1-2), ATE (3-5), EAT (6-8),
// TEA (9-11).
public class DictionaryTests
{
	static string NewDir() => Path.Combine(Path.GetTempPath(), "dictionary-" + Guid.NewGuid());

	// An English player (themes' look) with these coins, playing this level (the swipe's guide seen).
	static Player OnLevel(int level, int coins = 200, string dir = null)
	{
		dir ??= NewDir();
		Player.Boot(dir);
		PlayerPrefs.SetInt("huaciyd", 1);
		PlayerPrefs.SetInt("Totalcoin", coins);
		PlayerPrefs.SetInt("Finishnum", level - 1);
		PlayerPrefs.SetInt("Nowlevel", level - 1);
		EngineHost.Quit();
		var p = Player.Boot(dir);
		p.Run("call Theme_start.play");
		return p;
	}

	[Fact]
	public void AWordsMeaningsAreBoughtWithCoinsAndAnUnfoundWordKeepsItsLettersHidden()
	{
		var p = OnLevel(1);
		p.Run("swipe TEA");

		Assert.Contains("DictionaryBuy(Clone)/coin: 50\n", p.Run("tap Valuebtn(Clone)#3"));
		string panel = p.Run("call DictionaryBuy.buy");
		Assert.Contains("popups DictionaryPanl\n", panel);
		Assert.Contains("DictionaryPanl(Clone)/word: ★★★\n", panel);
		Assert.Contains("selftext: The past form of \"eat\"\n", panel);
		Assert.Contains("Canvas/jinbisc/cointext: 150\n", panel);
		Assert.DoesNotContain("Valuebtn(Clone)#3/valueim", panel);

		p.Run("call DictionaryPanl.guan");
		Assert.Contains("DictionaryBuy(Clone)/coin: 20\n", p.Run("tap Valuebtn(Clone)#9"));
		panel = p.Run("call DictionaryBuy.buy");
		Assert.Contains("DictionaryPanl(Clone)/word: TEA\n", panel);
		Assert.Contains("#1/selftext: A hot drink made from dried leaves.\n", panel);
		Assert.Contains("#2/selftext: A cup of tea.\n", panel);
		Assert.Contains("Canvas/jinbisc/cointext: 130\n", panel);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EveryEnglishLevelWordHasADictionaryEntry()
	{
		EngineHost.Reset(NewDir());
		DictionaryValue.init();
		ReadPuzzle.initLanguage(0);
		foreach (string level in ReadPuzzle.levelword)
			foreach (string word in level.Split('-')[1].Split(';'))
				Assert.True(DictionaryValue.getV(word) != null, word);
	}

	[Fact]
	public void AHintedLetterShowsInTheWordAndTheMeaningsCostLess()
	{
		var p = OnLevel(1);
		p.Run("swipe AT");
		p.Run("call GameControl.hintbtn");

		Assert.Contains("DictionaryBuy(Clone)/coin: 40\n", p.Run("tap Valuebtn(Clone)#3"));
		Assert.Contains("DictionaryPanl(Clone)/word: A★★\n", p.Run("call DictionaryBuy.buy"));
	}

	[Fact]
	public void ABoughtWordOpensItsMeaningsStraightAwayAlsoInTheNextRun()
	{
		string dir = NewDir();
		var p = OnLevel(1, 200, dir);
		p.Run("tap Valuebtn(Clone)#3");
		p.Run("call DictionaryBuy.buy");
		p.Run("quit");
		// four days after the install: the day's first start reports that the meanings were used
		PlayerPrefs.SetString("anzhuandate", DateTime.Now.AddDays(-4).ToShortDateString());
		PlayerPrefs.Save();

		p = Player.Boot(dir);
		Assert.Contains("GameAnalytics: DefinitionUseOrNot:Use", StandIns.Host.Asked);
		p.Run("call Theme_start.play");
		string panel = p.Run("tap Valuebtn(Clone)#4");
		Assert.Contains("popups DictionaryPanl\n", panel);
		Assert.DoesNotContain("cointext", panel);
		Assert.Equal(150, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void NothingIsChargedWithTooFewCoins()
	{
		var p = OnLevel(1, 30);
		p.Run("tap Valuebtn(Clone)#3");
		Assert.Contains("popups shangc\n", p.Run("call DictionaryBuy.buy"));
		Assert.Equal(30, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void AFoundWordsMeaningsAreFreeAfterAVideo()
	{
		var p = OnLevel(1);
		p.Run("swipe EAT");
		p.Run("tap Valuebtn(Clone)#6");

		Assert.Contains("popups VideoWatchGetJieShi\n", p.Run("call DictionaryBuy.guan 0"));
		Assert.Contains("popups AfterVideoWatchGetJieShi\n", p.Run("call VideoWatchGetJieShi.watchbtn"));
		string panel = p.Run("call AfterVideoWatchGetJieShi.watchbtn");
		Assert.Contains("DictionaryPanl(Clone)/word: EAT\n", panel);
		Assert.Contains("To put food in the mouth, chew and swallow it.\n", panel);
		Assert.Equal(200, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void TheGuideOnLevel12ShowsTheFirstFoundWordsMeaningsFree()
	{
		var p = OnLevel(12);
		p.Run("swipe LIVE");

		Assert.Contains("popups Dicyd\n", p.Run("wait 2"));
		string panel = p.Run("tap zhepanl/Valuebtn(Clone)#1");
		Assert.Contains("DictionaryPanl(Clone)/word: LIVE\n", panel);
		Assert.Contains("#1/num: 1. \n", panel);
		Assert.Contains("#2/selftext: Fish live in water.\n", panel);
		Assert.Equal(200, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Contains("LIVE", PlayerPrefs.GetString("en_wordbuy"));
	}
}
