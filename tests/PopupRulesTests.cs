using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// When the game's own popups open and what they record (rate, finishtishi).
public class PopupRulesTests : IDisposable
{
    readonly Func<string, GameObject> loader = EngineHost.PrefabLoader;

    public PopupRulesTests()
    {
        string data = Path.Combine(Path.GetTempPath(), "popups-" + Guid.NewGuid());
        Directory.CreateDirectory(data);
        EngineHost.Reset(data);
        PlayerPrefs.SetString("anzhuandate", DateTime.Now.ToShortDateString());
        EngineHost.PrefabLoader = path => EngineHost.MakePrefab(path, typeof(rate).Assembly.GetTypes()
            .First(t => string.Equals(t.Name, path.Substring(path.LastIndexOf('/') + 1), StringComparison.OrdinalIgnoreCase)));
        new GameObject("PreLoading", typeof(PreLoading));
        PlaySound.Psound = new GameObject("sound", typeof(PlaySound)).GetComponent<PlaySound>();
        ShareClass.zhepanl = new GameObject("zhepanl");
        ShareClass.languageNow = 0;
        new NewCelue { config = JsonUtility.FromJson<Server.Data.ConfigClass>(Resources.Load<TextAsset>("config").text) };
    }

    public void Dispose()
    {
        ShareClass.zhepanlset(false);
        EngineHost.PrefabLoader = loader;
    }

    [Fact]
    public void RateOpensOnTheConfigsLevelsOnceAndNeverAfterRating()
    {
        ShareClass.guan = 4;
        Assert.False(rate.isRate());

        ShareClass.guan = 5;
        Assert.True(rate.isRate());
        Assert.True(rate.willrate);
        EngineHost.RunFrames(1);
        Assert.Equal("Do you enjoy the game? Please rate us 5 stars!", ((rate)tanchuang.nowPopup).content.text);
        ((rate)tanchuang.nowPopup).ratebtn();
        EngineHost.RunSeconds(0.5f);
        Assert.False(rate.willrate);
        Assert.False(tanchuang.ishaveNowPopup());
        Assert.False(rate.isRate());

        ShareClass.guan = 15;
        Assert.False(rate.isRate());
        PlayerPrefs.DeleteKey("rted");
        Assert.True(rate.isRate());
    }

    [Fact]
    public void FinishedAllLevelsNoticeShowsOnceWhenEveryLevelIsDone()
    {
        ReadPuzzle.initLanguage(0);
        PlayerPrefs.SetInt(ShareClass.FINISHNUM, ShareClass.Guannum - 1);
        Assert.False(finishtishi.open());

        PlayerPrefs.SetInt(ShareClass.FINISHNUM, ShareClass.Guannum);
        Assert.True(finishtishi.open());
        Assert.Equal("finishtishi", tanchuang.tcName);
        ((finishtishi)tanchuang.nowPopup).guan();
        EngineHost.RunSeconds(0.5f);
        Assert.False(finishtishi.open());
    }
}
