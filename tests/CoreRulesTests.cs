using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Rules held by the game's shared classes (ShareClass, PreLoading, scjinbi) that the jobs rest on.
public class CoreRulesTests
{
    public CoreRulesTests()
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid()));
    }

    [Fact]
    public void EachLanguageKeepsItsOwnLevelsAndChapter()
    {
        ShareClass.languageNow = 0;
        PlayerPrefs.SetInt(ShareClass.FINISHNUM, 12);

        PlayerPrefs.SetInt("language", 1);
        ReadPuzzle.initLanguage(-1);
        ReadChapter.read();
        ReadChapter.packNow();
        Assert.Equal(0, ShareClass.Pack);
        Assert.Equal(0, PlayerPrefs.GetInt(ShareClass.NOWL));
        PlayerPrefs.SetInt(ShareClass.FINISHNUM, ShareClass.Guannum);
        Assert.True(Generalfunction.instance.isfinishPlay());

        PlayerPrefs.SetInt("language", 0);
        ReadPuzzle.initLanguage(-1);
        ReadChapter.packNow();
        Assert.Equal(2, ShareClass.Pack);
        Assert.Equal(12, PlayerPrefs.GetInt(ShareClass.NOWL));
        Assert.False(Generalfunction.instance.isfinishPlay());
    }

    [Fact]
    public void CoinsWonAreCountedInAndCoinsSpentCountForTheQuest()
    {
        new NewCelue { config = JsonUtility.FromJson<Server.Data.ConfigClass>(Resources.Load<TextAsset>("config").text) };
        ShareClass.languageNow = 0;
        PlayerPrefs.SetInt("Totalcoin", 100);
        scjinbi counter = new GameObject("coins", typeof(scjinbi)).GetComponent<scjinbi>();

        counter.addcoin(50, counter.transform, 0.5f);
        Assert.Equal(150, PlayerPrefs.GetInt("Totalcoin"));
        Assert.Equal("100", counter.cointext.text);
        EngineHost.RunSeconds(2);
        Assert.Equal("150", counter.cointext.text);

        counter.addcoin(-30);
        Assert.Equal("120", counter.cointext.text);
        Assert.Equal(30, taskInformation.instance.TotalCoinsCost);
    }

    [Fact]
    public void DailyCrosswordWordsShareTheCellWhereTheyCross()
    {
        ReadPuzzle.initLanguage(0);
        valueKeyarry cells = new GameObject("Game", typeof(valueKeyarry)).GetComponent<valueKeyarry>();
        cells.Valuebtn = EngineHost.MakePrefab("Valuebtn", typeof(Valuebtn)).transform;

        Generalfunction.instance.CrossValue(out ValueParent[][] valuearr, out string[] vstr, 0);

        Assert.Equal(new[] { "WEAR", "ARE", "AWE" }, vstr);
        Assert.Same(valuearr[0][1], valuearr[1][2]);
        Assert.Same(valuearr[1][0], valuearr[2][0]);
        Assert.NotSame(valuearr[0][0], valuearr[1][0]);
    }

    [Fact]
    public void APopupShowsTheMaskAndClosingItHidesIt()
    {
        var loader = EngineHost.PrefabLoader;
        EngineHost.PrefabLoader = path => EngineHost.MakePrefab(path, typeof(DailyOpen));
        new GameObject("PreLoading", typeof(PreLoading));
        PlaySound.Psound = new GameObject("sound", typeof(PlaySound)).GetComponent<PlaySound>();
        ShareClass.zhepanl = new GameObject("zhepanl");
        ShareClass.zhepanl.SetActive(false);
        bool told = false;
        ShareClass.zhepanlEvent += open => told = open;
        try
        {
            DailyOpen.Open();
            EngineHost.RunSeconds(0.5f);
            Assert.True(ShareClass.zhepanl.activeSelf);
            Assert.True(told);

            ((DailyOpen)tanchuang.nowPopup).guanbtn();
            EngineHost.RunSeconds(0.5f);
            Assert.False(ShareClass.zhepanl.activeSelf);
            Assert.False(told);
            Assert.False(tanchuang.ishaveNowPopup());
        }
        finally
        {
            EngineHost.PrefabLoader = loader;
        }
    }
}
