using System.Collections.Generic;
using UnityEngine;

public delegate void DelSendMsg();
public delegate void ActiveSet(bool flag);

//shared state, PlayerPrefs key names, events and small helpers
public class ShareClass
{
    //the languages in ReadPuzzle / ReadChapter order (the "language" pref 0..6)
    public static string[] languestr = { "English", "German", "French", "Italian", "Spanish", "Dutch", "Danish" };
    public static string Getlanguage { get { return languestr[languageNow]; } }

    //one key a language keeps each language's progress apart; English has the plain name
    public static string[] NowlArr = langKeys("Nowlevel");       //level being played
    public static string[] FinishnumArr = langKeys("Finishnum"); //levels finished
    public static string[] FinishWarr = langKeys("Finishword");  //words found in the level being played
    public static string[] EwkeyArr = langKeys("Ewkey");         //bonus words found in the level being played
    public static string[] RateLArr = langKeys("RateL");         //level of the last rate popup
    public static string[] AdsLArr = langKeys("AdsL");           //level of the last remove-ads popup

    public static string NOWL { get { return NowlArr[languageNow]; } }
    public static string FINISHNUM { get { return FinishnumArr[languageNow]; } }
    public static string FINISHWORD { get { return FinishWarr[languageNow]; } }
    public static string EWKEY { get { return EwkeyArr[languageNow]; } }

    public const string SPELEVEL = "spelevel";
    public const string DAILYDATE = "dailydate";
    public const string DAILYLEVEL = "dailylevel";
    public const string DAILYDATELEVEL = "dailydatelevel";
    public const string DAILYFINISHW = "dailyfinishw";
    public const string DAILYBONUSW = "dailybonusw";
    public const string DAILYHINT = "dailyhint";
    public const string DAILYHELP = "dailyhelp";
    public const string DAILYBTNCLICK = "dailybtnclick";
    public const string DAILYCHALLENGE50 = "dailychallenge50";
    public const string COUNTRY5_2VS4_3GA = "country5_2vs4_3ga";
    public const string USSIMANDLANGUAGE5_2 = "ussimandlanguage5_2";

    static string[] langKeys(string key)
    {
        string[] keys = new string[languestr.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = i == 0 ? key : key + languestr[i];
        }
        return keys;
    }

    public static event DelSendMsg changeEvent;     //language or progress changed
    public static event ActiveSet zhepanlEvent;     //popup mask shown or hidden
    public static event DelSendMsg dailyStateEvent; //daily challenge state changed
    public static event ActiveSet scjbChangeEvent;  //coin counter moved
    public static event DelSendMsg AdbtnEvent;      //rewarded video state changed
    public static event DelSendMsg FbbtnEvent;      //facebook login state changed

    static int _languageNow;
    public static int languageNow
    {
        get { return _languageNow; }
        set
        {
            _languageNow = value;
            if (changeEvent != null) changeEvent();
        }
    }

    static bool _DailyGame;
    public static bool DailyGame
    {
        get { return _DailyGame; }
        set
        {
            _DailyGame = value;
            if (dailyStateEvent != null) dailyStateEvent();
        }
    }

    public static int Theme
    {
        get { return PlayerPrefs.GetInt("Themetype"); }
        set { PlayerPrefs.SetInt("Themetype", value); }
    }

    public static int guan = -1;
    public static int Pack;
    public static int Guannum { get { return ReadPuzzle.levelword.Length; } }
    public static int Packnum { get { return ReadChapter.packname.Count; } }
    public static List<int> Maxletter = new List<int>();
    public static string scen;
    public static GameObject zhepanl;
    public static bool Epanlf;
    public static bool TestMode;

    public static bool isDayGame;
    public static bool isQuest = true;
    public static bool isDailyGame52Vs43 = true;
    public static bool isUseLfAndLH52Vs43 = true;
    public static bool isDoubleBonus;
    public static int DoubleBonusCoins;
    public static Transform coinTrans;
    public static int PlayCombo;
    public static bool isComboing;
    public static int wordsWhenNoCombo;
    public static int Radtype;
    public static int adday_level;
    public static int videoposion;
    public static bool jiliRewardIsJieshi;
    public static string needJieShiWord = string.Empty;
    public static List<int> needJieShiWordAlist = new List<int>();
    public static bool usefadeShowInStartSecne;
    public static bool usefadeShowWhenChangeTheme;

    //the popup mask
    public static void zhepanlset(bool isopen)
    {
        zhepanl.SetActive(isopen);
        if (zhepanlEvent != null) zhepanlEvent(isopen);
    }

    //coin counter: true back in place, false above the popup mask
    public static void scjbSetposition(bool flag)
    {
        if (flag) scjinbi.single.fuwei(); else scjinbi.single.tuxian();
        if (scjbChangeEvent != null) scjbChangeEvent(flag);
    }

    public static void fbbtnPosition()
    {
        if (FbbtnEvent != null) FbbtnEvent();
    }

    //progress downloaded after login
    public static void loginGx()
    {
        if (changeEvent != null) changeEvent();
    }

    public static void adevent()
    {
        if (AdbtnEvent != null) AdbtnEvent();
    }

    //rate in the store
    public static void rate()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public static void Email()
    {
        Application.OpenURL(string.Format("mailto:?subject=Feedback {0} {1}", GameData.banbenNow, Getlanguage));
    }

    public static bool IfNotAndroid()
    {
        return Application.platform != RuntimePlatform.Android;
    }

    static AndroidJavaObject activity()
    {
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return player.GetStatic<AndroidJavaObject>("currentActivity");
    }

    //country of the SIM card
    public static string GetISOCountryCode()
    {
        AndroidJavaObject tm = activity().Call<AndroidJavaObject>("getSystemService", "phone");
        return tm.Call<string>("getSimCountryIso");
    }

    //country of the phone's locale
    public static string GetLanguageCountryCode()
    {
        AndroidJavaClass locale = new AndroidJavaClass("java.util.Locale");
        return locale.CallStatic<AndroidJavaObject>("getDefault").Call<string>("getCountry").ToLower();
    }

    //media volume
    public static int GetSystemAudioVolume()
    {
        AndroidJavaObject am = activity().Call<AndroidJavaObject>("getSystemService", "audio");
        return am.Call<int>("getStreamVolume", 3);
    }
}
