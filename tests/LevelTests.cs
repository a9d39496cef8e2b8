using System;
using System.IO;
using UnityEngine;
using Xunit;

// Playing a level (Game2, Game): the word judgement, the finish and the next level, the progress kept and resumed.
// English level 1 is TEA: AT, ATE, EAT, TEA in rows 1-4 (cells #1-#11), ETA its bonus word; level 2 (TWON) is NOW, OWN,
// WON, TOWN with NOT, TON, TOW, TWO its bonus words, its special word OWN (its three letters pay a coin each); level 5
// (PLAE) ends chapter 1.
public class LevelTests
{
	static string NewDir() => Path.Combine(Path.GetTempPath(), "level-" + Guid.NewGuid());

	// A player's second run in the given look, at the given level (0-based) with that many levels finished; the day's
	// reward box taken today, the swipe's and the hint's guides seen.
	static Player Returning(string dir, int themetype, int level, int finished)
	{
		Player.Boot(dir);
		PlayerPrefs.SetInt("Themetype", themetype);
		PlayerPrefs.SetInt("Finishnum", finished);
		PlayerPrefs.SetInt("Nowlevel", level);
		PlayerPrefs.SetString("date", DateTime.Now.ToShortDateString());
		PlayerPrefs.SetInt("hintyd", 1);
		PlayerPrefs.SetInt("huaciyd", 1);
		EngineHost.Quit();
		return Player.Boot(dir);
	}

	[Fact]
	public void ANewPlayerPlaysTheFirstLevelToTheEndAndTheNextPaysItsSpecialWord()
	{
		var p = Player.Boot(NewDir());
		p.Run("call Theme_start.play");
		Assert.Equal("Game2", EngineHost.ActiveScene);
		Assert.Contains("Canvas/GameControl/title: Level 1\n", p.Output);

		Assert.Contains("popups none\n", p.Run("swipe AT"));
		Assert.Contains("Valuebtn(Clone)#6/valueim: E\nCanvas/GameControl/valuePanl/Valuebtn(Clone)#7/valueim: A\n", p.Run("swipe EAT"));
		Assert.Contains("Canvas/bonus/ebtn/dijbtn/Ewordnum: 1\n", p.Run("swipe ETA"));
		Assert.Contains("Canvas/tishi/Text: Bonus word already found!\n", p.Run("swipe ETA"));
		Assert.DoesNotContain("Valuebtn", p.Run("swipe EAT"));
		p.Run("swipe TEA");
		p.Run("swipe ATE");
		Assert.Contains("popups finishpanl\n", p.Run("wait 4"));
		Assert.Contains("Canvas/jinbisc/cointext: 1\n", p.Output);
		Assert.Equal(1, PlayerPrefs.GetInt("Finishnum"));
		p.Run("call theme_finishpanl.next");
		Assert.Contains("popups none\n", p.Output);
		Assert.Contains("Canvas/GameControl/title: Level 2\n", p.Output);
		Assert.Equal(1, PlayerPrefs.GetInt("Nowlevel"));

		Assert.DoesNotContain("cointext", p.Run("swipe NOW"));
		Assert.Contains("Canvas/jinbisc/cointext: 4\n", p.Run("swipe OWN"));
		Assert.Equal(1, PlayerPrefs.GetInt("spelevel"));
	}

	[Fact]
	public void AHalfPlayedLevelLeftFromThePauseResumesWithItsWordsAndBonusWords()
	{
		string dir = NewDir();
		var p = Returning(dir, 0, 0, 0);
		p.Run("call Startcontrol.play");
		Assert.Equal("Game", EngineHost.ActiveScene);
		p.Run("swipe EAT");
		p.Run("swipe ETA");
		Assert.Contains("popups Pause\n", p.Run("back"));
		p.Run("call Pause.Home");
		Assert.Equal("Start", EngineHost.ActiveScene);
		p.Run("quit");

		p = Player.Boot(dir);
		string game = p.Run("call Startcontrol.play");
		Assert.Contains("Canvas/bonus/ebtn/dijbtn/Ewordnum: 1\n", game);
		Assert.Contains("Valuebtn(Clone)#6/text: E\nCanvas/GameControl/valuePanl/Valuebtn(Clone)#7/text: A\n", game);
		Assert.Equal("EAT;00,000,,000,", PlayerPrefs.GetString("Finishword"));
	}

	// What counts as a miss toward the hint's shake and the skip offer (HintshakeP.cuowunum): a word of the wrong
	// length, a word not in the level, a word already found, a bonus word already found; a right or a new bonus word
	// starts the count again; a single letter is no word at all.
	[Fact]
	public void MissesAreCountedUntilAWordIsFound()
	{
		var p = Returning(NewDir(), 1, 1, 1);
		p.Run("call Theme_start.play");

		p.Run("swipe NO");
		Assert.Equal(1, HintshakeP.cuowunum);
		p.Run("swipe NWO");
		Assert.Equal(2, HintshakeP.cuowunum);
		p.Run("swipe T");
		Assert.Equal(2, HintshakeP.cuowunum);
		p.Run("swipe TON");
		Assert.Equal(0, HintshakeP.cuowunum);
		p.Run("swipe TON");
		p.Run("swipe NOW");
		Assert.Equal(0, HintshakeP.cuowunum);
		p.Run("swipe TON");
		p.Run("swipe NOW");
		Assert.Equal(2, HintshakeP.cuowunum);
		Assert.Equal(new[] { "NOW" }, GameScene.single.WordFinish);
	}

	// The progress of the level played (Finishword): the words found, then each row with its hidden cells as 0 and
	// its revealed letters kept; read back only where the letter is the row's; gone when the level is done.
	[Fact]
	public void TheLevelsProgressKeepsFoundWordsAndRevealedLettersUntilItIsDone()
	{
		string dir = NewDir();
		Player.Boot(dir);
		PlayerPrefs.SetString("Finishword", "EAT;,A00,,0X0,");
		PlayerPrefs.SetInt("huaciyd", 1);
		EngineHost.Quit();
		var p = Player.Boot(dir);

		string game = p.Run("call Theme_start.play");
		Assert.Contains("Valuebtn(Clone)#3/valueim: A\n", game);
		Assert.Contains("Valuebtn(Clone)#6/valueim: E\n", game);
		Assert.DoesNotContain("Valuebtn(Clone)#10/", game);
		p.Run("swipe TEA");
		Assert.Equal("EAT,TEA;00,A00,,,", PlayerPrefs.GetString("Finishword"));

		p.Run("swipe ATE");
		p.Run("swipe AT");
		Assert.False(PlayerPrefs.HasKey("Finishword"));
		Assert.Equal(1, PlayerPrefs.GetInt("Nowlevel"));
	}

	// A level played again (behind Finishnum) has no bonus words, grows no leaves and leaves Finishnum as it is.
	[Fact]
	public void ALevelPlayedAgainCountsNoProgress()
	{
		var p = Returning(NewDir(), 1, 0, 3);
		p.Run("call Theme_start.play");

		p.Run("swipe ETA");
		Assert.Equal(1, HintshakeP.cuowunum);
		p.Run("swipe AT");
		p.Run("swipe EAT");
		p.Run("swipe TEA");
		p.Run("swipe ATE");
		string finish = p.Run("wait 4");
		Assert.Contains("popups finishpanl\n", finish);
		Assert.DoesNotContain("suyenumText", finish);
		Assert.Equal(3, PlayerPrefs.GetInt("Finishnum"));
		Assert.Equal(1, PlayerPrefs.GetInt("Nowlevel"));
	}

	// The last level of a chapter: the finish says so, the chapter's reward is paid and the next chapter begins.
	[Fact]
	public void TheLastLevelOfAChapterPaysTheChaptersReward()
	{
		var p = Returning(NewDir(), 1, 4, 4);
		p.Run("call Theme_start.play");
		Assert.Contains("Canvas/GameControl/title: Level 5\n", p.Output);
		foreach (var word in new[] { "LEAP", "PALE", "PEA", "APE" }) p.Run("swipe " + word);
		int coins = scjinbi.single.coin;

		p.Run("wait 4");
		Assert.Contains("Canvas/zhepanl/finishpanl(Clone)/nextT: Chapter\n", p.Output);
		Assert.Contains("Canvas/zhepanl/finishpanl(Clone)/chapterText: Chapter 5/5\n", p.Output);
		Assert.Equal(1, ShareClass.Pack);
		p.Run("call theme_finishpanl.next");
		Assert.Contains("Canvas/GameControl/title: Level 6\n", p.Output);
		Assert.True(scjinbi.single.coin > coins);
	}
}
