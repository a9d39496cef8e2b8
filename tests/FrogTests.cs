using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The frog (classic look) and the UFO (themes' look) over the grid on the levels the config's UFO strategy names
// (NewCelue.FrogActive): it sits on a hidden letter, hops on as words are found and is caught when its letter shows
// (FrogAndUFO). English level 4 is CAR, CAT, ART, CART.
public class FrogTests
{
	static string NewDir() => Path.Combine(Path.GetTempPath(), "frog-" + Guid.NewGuid());

	// An English player with these coins in this look, playing this level.
	static Player OnLevel(int level, int themetype = 1, int coins = 200)
	{
		string dir = NewDir();
		Player.Boot(dir);
		PlayerPrefs.SetInt("Totalcoin", coins);
		PlayerPrefs.SetInt("Themetype", themetype);
		PlayerPrefs.SetInt("Finishnum", level - 1);
		PlayerPrefs.SetInt("Nowlevel", level - 1);
		EngineHost.Quit();
		var p = Player.Boot(dir);
		p.Run(themetype == 0 ? "call Startcontrol.play" : "call Theme_start.play");
		return p;
	}

	// The word whose letter the frog sits on.
	static int FrogWord() => Array.FindIndex(GameScene.single.Wordv, w => w.Any(v => v.transform == FrogAndUFO.Getsingle.parent));

	[Fact]
	public void TheUFOOfLevel4IsCaughtWhenItsWordIsFoundAndLevel1HasNone()
	{
		var p = OnLevel(4);
		Assert.Contains("popups Frogyd\n", p.Output);
		Assert.Contains("frogorUfo(Clone) [UFOmove]", p.Run("show Frogyd(Clone)"));
		p.Run("call Frogyd.guanbi");

		int coins = NewCelue.single.UfoCoin();
		string word = GameScene.single.LevelWord[FrogWord()];
		Assert.Contains($"Canvas/jinbisc/cointext: {200 + coins}\n", p.Run("swipe " + word));
		Assert.Equal(1, taskInformation.instance.FrogTotal);
		Assert.Equal(0, GameScene.single.Wordv[FrogWord()].First(v => v.transform == FrogAndUFO.Getsingle.parent).Vtype);

		Assert.Empty(EngineHost.Errors);
		Assert.DoesNotContain("frogorUfo", OnLevel(1).Run("show Canvas"));
	}

	[Fact]
	public void FindingTheOtherWordsLeavesTheFrogAndTheLastWordCatchesIt()
	{
		var p = OnLevel(4);
		p.Run("call Frogyd.guanbi");
		int frog = FrogWord();
		string[] words = GameScene.single.LevelWord.ToArray();

		for (int i = 0; i < words.Length; i++)
			if (i != frog) p.Run("swipe " + words[i]);
		Assert.Equal(frog, FrogWord());
		Assert.Equal(200, PlayerPrefs.GetInt("Totalcoin"));

		p.Run("swipe " + words[frog]);
		Assert.Equal(200 + NewCelue.single.UfoCoin(), PlayerPrefs.GetInt("Totalcoin"));
		Assert.Equal(1, taskInformation.instance.FrogTotal);
	}

	[Fact]
	public void AHintCatchesTheClassicLooksFrogOnlyWhenItShowsTheFrogsLetter()
	{
		var p = OnLevel(4, 0, 1000);
		Assert.Contains("frogorUfo(Clone) [Frogjump, Image]", p.Run("show Frogyd(Clone)"));
		p.Run("call Frogyd.guanbi");
		int frog = FrogWord(), price = NewCelue.single.GethintPrice();

		// each hint shows the first letter of the next word, the frog sits on its word's first letter
		for (int i = 0; i < frog; i++) p.Run("call GameControl.hintbtn");
		Assert.Equal(0, taskInformation.instance.FrogTotal);
		p.Run("call GameControl.hintbtn");
		Assert.Equal(1, taskInformation.instance.FrogTotal);
		Assert.Equal(1000 - (frog + 1) * price + NewCelue.single.UfoCoin(), PlayerPrefs.GetInt("Totalcoin"));
		Assert.NotEqual(frog, FrogWord());
	}

	[Fact]
	public void TheFrogsLevelsAreTheListedOnesThenEveryFewLevelsForUsersTheStrategyCovers()
	{
		EngineHost.Reset(NewDir());
		var celue = new NewCelue { config = JsonUtility.FromJson<Server.Data.ConfigClass>(Resources.Load<TextAsset>("config").text) };
		PlayerPrefs.SetInt("usertype4_0", 9);
		bool On(int level)
		{
			ShareClass.guan = level - 1;
			PlayerPrefs.SetInt(ShareClass.FINISHNUM, level - 1);
			return celue.FrogActive();
		}

		ShareClass.languageNow = 0;
		Assert.Equal(new[] { 4, 9, 15, 20, 25, 30 }, Enumerable.Range(1, 30).Where(On));
		ShareClass.languageNow = 1;
		Assert.Equal(new[] { 4, 10, 20, 26 }, Enumerable.Range(1, 30).Where(On));
		PlayerPrefs.SetInt("usertype4_0", 10);
		Assert.Empty(Enumerable.Range(1, 30).Where(On));
	}
}
