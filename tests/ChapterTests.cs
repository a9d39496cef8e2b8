using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Choosing a chapter and a level: the chapter list (Page, Page2), a chapter's levels (Guan, Guan2), ReadChapter's chapters.
public class ChapterTests
{
    // A player's second run: the look chosen and the English levels finished (the swipe's guide seen).
    static Player Returning(int themetype, int finished)
    {
        string dir = Path.Combine(Path.GetTempPath(), "chapters-" + Guid.NewGuid());
        Player.Boot(dir);
        PlayerPrefs.SetInt("Themetype", themetype);
        PlayerPrefs.SetInt("huaciyd", 1);
        PlayerPrefs.SetInt("Finishnum", finished);
        PlayerPrefs.SetInt("Nowlevel", finished);
        EngineHost.Quit();
        return Player.Boot(dir);
    }

    [Fact]
    public void APlayerWhoFinishedEveryLevelChoosesAChapterAndReplaysALevel()
    {
        var p = Returning(0, 95);

        string page = p.Run("call Startcontrol.play");
        Assert.Equal("Page", EngineHost.ActiveScene);
        Assert.Contains("titleT: Explorer\n", page);
        Assert.Contains("title [Text] \"Sprout\"\n", p.Run("show Canvas/cont"));
        p.Run("call pagelevel#2.selectPage");
        Assert.Equal("Guan", EngineHost.ActiveScene);
        Assert.Contains("Canvas/title: Sprout\n", p.Output);
        Assert.Equal(5, p.Run("show Canvas/cont").Split("\"Solved\"").Length - 1);
        p.Run("back");
        Assert.Equal("Page", EngineHost.ActiveScene);
        p.Run("call PageControl.back");
        Assert.Equal("Start", EngineHost.ActiveScene);

        p.Run("call Startcontrol.play");
        p.Run("call pagelevel#2.selectPage");
        p.Run("call Guanlevel#3.guanbtn");
        Assert.Equal("Game", EngineHost.ActiveScene);
        Assert.Equal(7, ShareClass.guan);
    }

    [Fact]
    public void ChaptersAndLevelsAheadOfTheProgressAreLockedAndRefuseTheTap()
    {
        var p = Returning(1, 12);
        p.Run("call Theme_start.play");
        p.Run("back");
        p.Run("call theme_Pause.quit");

        Assert.Equal("Guan2", EngineHost.ActiveScene);
        Assert.Equal(2, p.Run("show Canvas/content").Split("PassedIm").Length - 1);
        Assert.Contains("! theme_gL#4 is not interactable\n", p.Run("call theme_gL#4.ToGame"));
        p.Run("back");
        string page = p.Run("show Canvas/cont");
        Assert.Contains("guanka [Text] \"2/10\"", page);
        Assert.Equal(2, page.Split("finish [Image]").Length - 1);
        Assert.Contains("! theme_pL#4 is not interactable\n", p.Run("call theme_pL#4.selectPage"));
        Assert.Equal("Page2", EngineHost.ActiveScene);

        p.Run("call theme_pL#3.selectPage");
        p.Run("call theme_gL#2.ToGame");
        Assert.Equal("Game2", EngineHost.ActiveScene);
        Assert.Equal(11, ShareClass.guan);
    }

    [Fact]
    public void EachLanguagesChaptersCoverItsLevelsAndMapBackToTheirChapter()
    {
        for (int language = 0; language < 7; language++)
        {
            PlayerPrefs.SetInt("language", language);
            ReadPuzzle.initLanguage(-1);
            ReadChapter.read();
            int end = 0;
            for (int n = 0; n < ShareClass.Packnum; n++)
            {
                int[] chapter = (int[])ReadChapter.packValue(n);
                Assert.Equal(end, chapter[0]);
                end = chapter[0] + chapter[1];
                foreach (int level in new[] { chapter[0], end - 1 })
                {
                    ReadChapter.packNow(level);
                    Assert.Equal(n, ShareClass.Pack);
                    Assert.Equal(level == end - 1, ReadChapter.packFinish(level));
                }
                int longest = Enumerable.Range(chapter[0], chapter[1]).Max(l => ReadPuzzle.levelword[l].Split('-')[0].Length);
                Assert.Equal(longest, ShareClass.Maxletter[n]);
            }
            Assert.Equal(ShareClass.Guannum, end);
        }
    }

    [Fact]
    public void EachLanguageShowsItsOwnProgressInTheCurrentChapter()
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "chapters-" + Guid.NewGuid()));
        PlayerPrefs.SetInt("Finishnum", 12);
        ShareClass.languageNow = 1;
        PlayerPrefs.SetInt(ShareClass.FINISHNUM, 7);

        ReadChapter.packNow();
        Assert.Equal(1, ShareClass.Pack);
        Assert.Equal(new[] { 2, 10 }, (int[])ReadChapter.packProgress(1));
        ShareClass.languageNow = 0;
        ReadChapter.packNow();
        Assert.Equal(2, ShareClass.Pack);
        Assert.Equal(new[] { 2, 10 }, (int[])ReadChapter.packProgress(2));
    }
}
