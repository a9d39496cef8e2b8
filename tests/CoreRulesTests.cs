using System;
using System.IO;
using UnityEngine;
using Xunit;

// Rules held by the game's shared classes that the jobs rest on: the daily crossword's grid (Generalfunction.CrossValue).
public class CoreRulesTests
{
    public CoreRulesTests()
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid()));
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
}
