using System.Linq;
using UnityEngine;
using Xunit;

// The in-level helps (the themes' look): the hint, the letter hint, shuffle, the letter frequency, the skip.
public class HelpTests
{
	// A player with these coins (and ints) who opens level guan + 1, the swipe's guide seen.
	static Player AtLevel(int guan, int coins, params (string key, int value)[] ints)
	{
		var p = Player.Boot(StartTests.NewDataDir());
		p.Run("call giftPanl.giftbtn");
		p.Run("wait 1");
		PlayerPrefs.SetInt("huaciyd", 1);
		PlayerPrefs.SetInt(ShareClass.NOWL, guan);
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, guan);
		PlayerPrefs.SetInt("Totalcoin", coins);
		foreach (var (key, value) in ints) PlayerPrefs.SetInt(key, value);
		p.Run("call Theme_start.play");
		return p;
	}

	// The level's words as the grid shows them: '.' for a letter still hidden.
	static string Grid() => string.Join(" ", GameScene.single.LevelWord.Select((w, i) =>
		string.Concat(w.Select((c, j) => GameScene.single.Wordv[i][j].Vtype == 0 ? '.' : c))));

	static string Counts() => string.Join(" ", GameScene.single.getkeylist.Select(k => k.tvalue + k.NumInGameT.text));

	static void CloseAll(Player p)
	{
		for (int i = 0; i < 3 && tanchuang.ishaveNowPopup(); i++) p.Run("back");
	}

	[Fact]
	public void AHintPaysForTheNextHiddenLetterShuffleMovesTheKeysAndShortCoinsOpenTheShop()
	{
		// a new player, the starting gift's 200 coins
		var p = AtLevel(0, 200);

		// the letter frequency waits for level 17
		Assert.False(GameScene.single.buykeyobj.gameObject.activeInHierarchy);
		Assert.Contains("Canvas/jinbisc/cointext: 100\n", p.Run("call GameScene.hintbtn"));
		Assert.Equal("A. ... ... ...", Grid());
		var slots = Generalfunction.instance.position.ToList();
		p.Run("call GameScene.shuffle");
		Assert.Equal(slots.OrderBy(v => v.x).ThenBy(v => v.y), Generalfunction.instance.position.OrderBy(v => v.x).ThenBy(v => v.y));
		Assert.Equal(Generalfunction.instance.position, GameScene.single.getkeylist.Select(k => k.Rect.anchoredPosition));
		p.Run("call GameScene.hintbtn");
		Assert.Equal("A. A.. ... ...", Grid());

		Assert.Contains("popups shangc\n", p.Run("call GameScene.hintbtn"));
		Assert.Equal("A. A.. ... ...", Grid());
		Assert.Equal(0, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void HintsGoLetterByLetterDownTheWordsSkipShownLettersAndFindTheWordsTheyComplete()
	{
		var p = AtLevel(0, 1000, ("luckhint4_4", 1));
		p.Run("swipe EAT");

		// a lucky hint goes first, for nothing
		Assert.Contains("Canvas/Mulhint/hintTran/luckh: -\n", p.Run("call GameScene.hintbtn"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Totalcoin"));
		var seen = new[] { Grid() }.ToList();
		for (int i = 0; i < 4; i++)
		{
			p.Run("call GameScene.hintbtn");
			seen.Add(Grid());
		}

		Assert.Equal(new[] { "A. ... EAT ...", "A. A.. EAT ...", "A. A.. EAT T..", "AT A.. EAT T..", "AT AT. EAT T.." }, seen);
		Assert.Equal(600, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Contains("AT", GameScene.single.WordFinish);
	}

	[Fact]
	public void TheLetterHintShowsEveryCellOfItsLetterOncePerLevelFreeTheFirstTime()
	{
		var p = AtLevel(30, 250);
		Assert.Contains("popups hintyd\n", p.Output);
		char letter = Mulhint.single.seletkey;

		p.Run("call Mulhint.mulhintbtn");
		p.Run("wait 1");

		var words = GameScene.single.LevelWord;
		Assert.Equal(string.Join(" ", words.Select(w => string.Concat(w.Select(c => c == letter ? c : '.')))), Grid());
		Assert.Equal(250, PlayerPrefs.GetInt("Totalcoin"));
		Assert.False(Mulhint.single.mulhintTran.gameObject.activeSelf);
		Assert.False(NewCelue.single.MulActive());
	}

	[Fact]
	public void ALevelWhoseLettersAllComeTwiceHintsItsCommonestLetter()
	{
		var p = Player.Boot(StartTests.NewDataDir());
		p.Run("call giftPanl.giftbtn");
		PlayerPrefs.SetInt("huaciyd", 1);
		PlayerPrefs.SetInt(ShareClass.NOWL, 30);
		PlayerPrefs.SetInt(ShareClass.FINISHNUM, 30);
		ReadPuzzle.levelword[30] = "TOOT-TOO;TOOT";

		Assert.Contains("hintyd(Clone)/Multext: Reveal every letter O on the board!\n", p.Run("call Theme_start.play"));
		p.Run("call Mulhint.mulhintbtn");
		p.Run("wait 1");
		Assert.Equal(".OO .OO.", Grid());
	}

	[Fact]
	public void PricesComeFromTheConfigUnlessThePriceTestsSetThem()
	{
		var p = AtLevel(30, 1000, ("mulhintLV", -1), ("hintyd", 1), ("buykeyyd4_6", -1),
			("hintpirce5_0", 80), ("letterhintsprice5_2", 120), ("letterfrequency5_2", 90));
		Assert.Contains("Canvas/Mulhint/hintTran/hinttext: 80\n", p.Output);
		Assert.Contains("Canvas/Mulhint/mulhintTran/Text/Text: 120\n", p.Output);
		Assert.Contains("Canvas/GameControl/buykey/coin/LetterFrequencyCoinText: 90\n", p.Output);
		Assert.Equal(300, NewCelue.single.GetLetterHintsCoins(6));
		Assert.Equal(150, NewCelue.single.GetLetterHintsCoins(3));

		p.Run("call GameScene.hintbtn");
		Assert.Equal(920, PlayerPrefs.GetInt("Totalcoin"));
		p.Run("call Mulhint.mulhintbtn");
		Assert.Equal(800, PlayerPrefs.GetInt("Totalcoin"));
		p.Run("call gameCtroP.buykeybtn");
		Assert.Equal(710, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void FromLevel17TheKeysCountTheLettersStillNeededTheGuideGivingItOnce()
	{
		// (a player who came from before level 17 has the guide waiting there)
		var p = AtLevel(16, 200, ("buykeyyd4_6", 16));
		Assert.Contains("popups buyKeyYd\n", p.Output);
		Assert.Contains("is not interactable", p.Run("call buyKeyYd.guanbi"));

		p.Run("call gameCtroP.buykeybtn");
		Assert.Equal(200, PlayerPrefs.GetInt("Totalcoin"));
		Assert.Equal("B4 L4 A4 T4 E5", Counts());
		p.Run("call buyKeyYd.guanbi");
		p.Run("swipe TABLE");
		Assert.Equal("B3 L3 A3 T3 E4", Counts());
		Assert.False(GameScene.single.buykeyobj.interactable);

		// the next level's counts wait for its payment, the keys keep their size
		foreach (var w in GameScene.single.LevelWord.ToList()) p.Run("swipe " + w);
		p.Run("wait 8");
		Assert.DoesNotContain("NumInGameT", p.Run("call theme_finishpanl.next"));
		Assert.All(GameScene.single.getkeylist, k => Assert.NotEqual(0f, k.transform.localScale.x));
	}

	[Fact]
	public void EachHelpRedirectsToTheShopWhenTheCoinsAreShort()
	{
		var p = AtLevel(30, 50, ("mulhintLV", -1), ("hintyd", 1), ("buykeyyd4_6", -1));

		Assert.Contains("popups shangc\n", p.Run("call Mulhint.mulhintbtn"));
		CloseAll(p);
		Assert.Contains("popups shangc\n", p.Run("call gameCtroP.buykeybtn"));
		Assert.True(GameScene.single.buykeyobj.interactable);
		CloseAll(p);
		tanchuang.CreatPrefabsForName("Skiplevel");
		Assert.Contains("popups Skiplevel, shangc\n", p.Run("call Skiplevel.buy"));

		Assert.Equal(".... .... ..... ..... ...... ......", Grid());
		Assert.All(GameScene.single.getkeylist, k => Assert.Equal("", k.NumInGameT.text));
		Assert.Equal(50, PlayerPrefs.GetInt("Totalcoin"));
	}

	[Fact]
	public void WrongWordsShakeTheHintAndOpenTheSkipAtTheirCountsWithFewWordsLeft()
	{
		// level 17: 5 letters, 5 words: the skip opens at the 25th, 50th (with fewer than 4 words left) or 75th wrong word
		var p = AtLevel(16, 350, ("hintyd", 1), ("buykeyyd4_6", -1), ("skiplevelnum4_4", 23));

		for (int i = 0; i < 4; i++) Assert.DoesNotContain("Skiplevel", p.Run("swipe BL"));
		Assert.Equal(4, HintshakeP.cuowunum);
		p.Run("swipe BL");
		Assert.Equal(0, HintshakeP.cuowunum);
		p.Run("swipe ABLE");
		p.Run("swipe BEAT");
		int wrong = 1;
		while (wrong < 30 && !p.Run("swipe BL").Contains("popups Skiplevel\n")) wrong++;
		Assert.Equal(22, wrong);

		int coins = PlayerPrefs.GetInt("Totalcoin");
		var shown = p.Run("call Skiplevel.buy");
		Assert.Contains("Canvas/GameControl/title: Level 18\n", shown);
		Assert.Contains("popups none\n", shown);
		Assert.Equal(coins - 200, PlayerPrefs.GetInt("Totalcoin"));
	}
}
