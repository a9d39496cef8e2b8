using System;
using System.IO;
using Server.Data;
using UnityEngine;
using Xunit;

// NewCelue's decisions on the strategy config the game ships (Resources/config.json).
public class ConfigTests
{
    static NewCelue Celue(string country)
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid()));
        PlayerPrefs.SetString("Contry", country);
        var celue = new NewCelue { config = JsonUtility.FromJson<ConfigClass>(Resources.Load<TextAsset>("config").text) };
        celue.isContryA();
        return celue;
    }

    [Fact]
    public void ShippedConfigPricesRewardsAndGates()
    {
        NewCelue celue = Celue("us");
        Assert.True(celue.ContryA);
        ShareClass.languageNow = 0;
        ShareClass.guan = 3;
        PlayerPrefs.SetInt(ShareClass.FINISHNUM, 3);
        PlayerPrefs.SetInt("usertype4_0", 9);

        Assert.Equal(200, celue.skipCoin());
        Assert.Equal(new[] {10, 2}, celue.bwcoin(4));
        Assert.Equal(1, celue.getSpewCoin());
        Assert.True(celue.FrogActive());
        Assert.True(celue.questActive());
        ShareClass.guan = 4;
        PlayerPrefs.SetInt(ShareClass.FINISHNUM, 4);
        Assert.False(celue.FrogActive());

        // a test country gets the test's special-word coins while its window is open
        celue = Celue("ca");
        Assert.Equal(3, celue.getSpewCoin());
    }
}
