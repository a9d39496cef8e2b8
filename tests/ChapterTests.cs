using System;
using System.IO;
using UnityEngine;
using Xunit;

// Choosing a chapter and a level: the chapter list (Page, Page2), a chapter's levels (Guan, Guan2).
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
}
