/*
 * Turns a remote strategy config and values kept in PlayerPrefs into per-player decisions. These
 * cover country, paying or non-paying user type, A/B test groups, full-screen and remove-ads
 * timing, review prompts, coin rewards, item prices, notification text and the daily-challenge
 * state. The constructor stores the instance in the static field single, and config must be
 * assigned before init runs because almost every method reads config.Strategies. init is the entry
 * point and its order matters: country detection fills contry and ContryA, the user type is
 * derived from them, and the review type, Usertype bean and video settings follow from that. Test
 * groups are rolled once with UnityEngine.Random, stored in PlayerPrefs so later launches reuse
 * them, and reported through StasticsReporter.
 */
using System;
using System.Collections.Generic;
using Language;
using Server.Data;
using UnityEngine;
using UnityEngine.UI;

public class NewCelue
{
    /// <summary>
    /// Set by the constructor to the most recently built instance. The static methods GetConuntry
    /// and IsDailychallenge reach instance state through it, so an instance must exist before they
    /// run.
    /// </summary>
    public static NewCelue single;
    public ConfigClass config;
    /// <summary>
    /// Lowercased country code read back from the "Contry" PlayerPrefs key. It stays empty until
    /// isContryA runs, and several test setups skip the player while it is empty.
    /// </summary>
    private string contry = string.Empty;
    /// <summary>
    /// True when contry appears in the video PayCountry list; it feeds the user type, the review
    /// type and the choice of full-screen ad tiers.
    /// </summary>
    public bool ContryA;
    /// <summary>
    /// True when contry appears in the country list of the first review type entry; it stays false
    /// when no country is known.
    /// </summary>
    public bool RateA;
    private string[] cstr = {"US", "DE", "FR", "IT", "ES", "NL", "DK"};
    /// <summary>
    /// Written only by GetConuntry, when the locale override to "us" is applied.
    /// </summary>
    private static string LanguageContry = string.Empty;
    /// <summary>
    /// Session-only count of isRemoveAds calls that got past the once-per-day check. It is not
    /// persisted, so it restarts at zero on each launch.
    /// </summary>
    private int numberGame;
    /// <summary>
    /// Baseline in seconds that ScreenAdsinterval subtracts from Time.realtimeSinceStartup; it is
    /// assigned outside this class.
    /// </summary>
    public static int adsTime;
    /// <summary>
    /// Minutes required between level-test ads; -1 marks that initAdsForlevel has not loaded the
    /// level test yet.
    /// </summary>
    private int leveltime = -1;
    /// <summary>
    /// Zero-based level thresholds of the level ad test, paired with the per-segment frequencies
    /// below; both are filled by initAdsForlevel.
    /// </summary>
    private List<int> levelads = new List<int>();
    private List<int> levelFq = new List<int>();


    /// <summary>
    /// Written by the ToSpecialCoin getter as a side effect of reading it.
    /// </summary>
    public int specialTime;

    /// <summary>
    /// Index into Review.TypeArr, chosen by initReviewType and read by getRtype.
    /// </summary>
    private int Rtype;

    /// <summary>
    /// Static; getNoticeContent only ever lowers it, to the smallest day matched by a notification
    /// entry past index 1.
    /// </summary>
    public static int giftday = 7;

    /// <summary>
    /// Set by getNoticeContent and read by sentNotice right after, so it describes the content just
    /// built for that day.
    /// </summary>
    private int sendtype = 0;

    /// <summary>
    /// Pay_User or NoPay_User bean chosen by initUsertype. The price and reward getters read it, so
    /// they need init to have run.
    /// </summary>
    private Usertype Usertype;

    /// <summary>
    /// When set, IsDailychallenge refuses the first-time unlock while no daily date is stored.
    /// </summary>
    public static bool fbFlag;

    public NewCelue()
    {
        single = this;
    }

    public string Getcontry
    {
        get { return contry; }
    }


    /// <summary>
    /// The order is required. isContryA sets contry and ContryA, puanduanUsertype reads ContryA to
    /// set chelue.usertype, and initReviewType reads both. initUsertype and initVedio then read
    /// chelue.usertype, and the later test setups read contry and config.
    /// </summary>
    public void init()
    {
        isContryA();
        puanduanUsertype();
        initReviewType();
        initUsertype();
        initVedio();
        chelue.teCelue();
        ReadPuzzle.init();
        AD.ad.init();
        initLHAndLFPrice();
        initSpecialOfferTimeControlTest();
        initzTest_5_2VS4_3Test();
        initzTest_5_2MusicTest();
    }


    /// <summary>
    /// The first-launch branch runs only while no "Contry" key exists. GetConuntry writes that key,
    /// and the hint price, full-screen ad and video tests are rolled only here, so each install
    /// gets those groups once.
    /// </summary>
    public void isContryA()
    {
        if (!PlayerPrefs.HasKey("Contry"))
        {
            GetConuntry();
            contry = PlayerPrefs.GetString("Contry");
            IsTestHintPirce();
            initTestScreen();
            initTestVideo();
        }
        contry = PlayerPrefs.GetString("Contry");

        testEvent.Gaevent("contry:" + contry);
        // Membership is a substring search in the lowercased config string, so a code such as "us"
        // matches anywhere in a list like "us,de,fr".
        string str = config.Strategies.Video.PayCountry.ToLower();

        contry = PlayerPrefs.GetString("Contry");

        // With no known country both flags are cleared and the review country check is skipped.
        if (contry == null || contry == string.Empty)
        {
            ContryA = false;
            RateA = false;
            return;
        }

        if (str.IndexOf(contry) != -1)
        {
            ContryA = true;
        }


        // Neither flag is reset on a miss; both start false, so a miss leaves them false.
        str = config.Strategies.Review.TypeArr[0].Country.ToLower();
        if (str.IndexOf(contry) != -1)
        {
            RateA = true;
        }
    }

    /// <summary>
    /// 判断用户类型
    /// </summary>
    private void puanduanUsertype()
    {
        // Sets chelue.usertype in priority order. Any recorded purchase ("hsales") makes a paying
        // user, and a finished-level total above LevelReach makes a non-paying user. More than 15
        // days also makes a non-paying user, and a ContryA country makes a paying one. Otherwise a
        // player past day 4 who opened the store more than OpenStoreTimes times is paying. For
        // example, day 6, not ContryA, "Tosc" 5 and OpenStoreTimes 3 gives true.
        VideoBean vedio = config.Strategies.Video;

        bool tosaleRbool = false;
        int tosalectime = PlayerPrefs.GetInt("Tosc");
        if (tosalectime > vedio.OpenStoreTimes)
        {
            tosaleRbool = true;
        }

        int hsales = PlayerPrefs.GetInt("hsales");
        if (hsales != 0)
        {
            chelue.usertype = true;
            return;
        }

        // Sums the first seven entries of ShareClass.FinishnumArr, so that array needs at least
        // seven keys.
        int allGear = 0;
        for (int i = 0; i < 7; i++)
        {
            allGear += PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]);
        }

        if (allGear > vedio.LevelReach)
        {
            chelue.usertype = false;
            return;
        }

        bool userb = false;
        int dayanz = chelue.dayanz();
        if (dayanz > 15)
        {
            userb = false;
        }
        else if (ContryA)
        {
            userb = true;
        }
        else
        {
            userb = false;
            if (dayanz > 4)
            {
                if (tosaleRbool)
                {
                    userb = true;
                }
                else
                {
                    userb = false;
                }
            }
        }


        chelue.usertype = userb;
    }

    public bool questActive()
    {
        // Enabled only while the stored "usertype4_0" is below Quest_enable; a missing key reads
        // as 0, which enables it for any positive threshold.
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        if (usertype < config.Strategies.Quest_enable)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// = 获取国家代码
    /// </summary>
    /// <returns></returns>
    private static void GetConuntry()
    {
        // When ShareClass.IfNotAndroid() is true the code is fixed to "cn", and the method returns
        // before any test group is rolled.
        if (ShareClass.IfNotAndroid())
        {
            PlayerPrefs.SetString("Contry", "cn");
            return;
        }
        string Contry = ShareClass.GetISOCountryCode();

        if (Contry != null)
        {
            Contry = Contry.ToLower();
        }

        StasticsReporter.reportUserContry(Contry);

        // An exact float comparison with 5.2f; only then may the locale override the SIM country.
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") == 5.2f)
        {
            string localeCountry = ShareClass.GetLanguageCountryCode();

            // A non-"us" SIM with a "us" locale is treated as "us". USSIMANDLANGUAGE5_2 records
            // once whether "us" came from the locale only ("Language"), from both ("Both") or from
            // the SIM only ("SIM").
            if (Contry != "us")
            {
                if (localeCountry == "us")
                {
                    Contry = "us";
                    LanguageContry = "us";
                    if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
                    {
                        PlayerPrefs.SetString(ShareClass.USSIMANDLANGUAGE5_2, "Language");
                    }
                }
            }
            else
            {
                if (localeCountry == "us")
                {
                    if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
                    {
                        PlayerPrefs.SetString(ShareClass.USSIMANDLANGUAGE5_2, "Both");
                    }
                }
                else
                {
                    if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
                    {
                        PlayerPrefs.SetString(ShareClass.USSIMANDLANGUAGE5_2, "SIM");
                    }
                }
            }

            PlayerPrefs.SetString("LanguageContry", localeCountry);
            PlayerPrefs.SetString("Contry", Contry);
            StasticsReporter.ReportV52USPlayers();
        }

        // Written in every case, so the SIM code is stored when the locale branch was skipped.
        PlayerPrefs.SetString("Contry", Contry);

        //随机测试
        bool istestVersion = true;
        // Uses a 0.01 tolerance on "banben", unlike the exact comparison on "lbanben" above.
        if (Math.Abs(PlayerPrefs.GetFloat("banben") - 5.2f) < 0.01f)
        {
            if (istestVersion)
            {
                if (IsTestDailyContry())
                {
                    // Random.Range with int arguments excludes the upper bound, so the roll is
                    // 0..999 and % 2 gives two equal groups.
                    int dailyTestNumber = UnityEngine.Random.Range(0, 1000);
                    PlayerPrefs.SetInt("dailytype4_7", dailyTestNumber % 2);
                    StasticsReporter.reportDailyPlayers();
                }

                int testNumber = UnityEngine.Random.Range(0, 1000);
                int type = -1;
                // This is a static method, so the instance check goes through single.
                if (single.IsTestWordContry())
                {
                    // Three word-test groups, 0, 1 and 2, taken from the same roll.
                    type = testNumber % 3;
                    PlayerPrefs.SetInt("wordtest5_1", type);
                    StasticsReporter.reportWordPlayerTest(type);
                }

                if (Contry == "in")
                {
                    type = testNumber % 2;
                    PlayerPrefs.SetInt("discounttype4_6", type);
                    StasticsReporter.reportHintDiscountUser();
                }

                if (Contry == "ca" || Contry == "gb")
                {
                    // Rolled again, so the luck-wheel group does not depend on the groups above.
                    testNumber = UnityEngine.Random.Range(0, 1000);
                    type = testNumber % 2;
                    PlayerPrefs.SetInt("testluckwheel4_7", type);
                    StasticsReporter.ReportTestLuckPlayers(type);
                }
            }
        }
    }


    /// <summary>
    /// 获取提推送次数
    /// </summary>
    /// <returns></returns>
    public int getRemindTimes()
    {
        List<TypeitemBean> updatetype = config.Update.Type;

        // The stored version is scaled by 10 and compared with each comma-separated integer in
        // RemindVersion. For "banben" 5.2 the value is 52, so an entry "51,52" matches and its
        // RemindTimes is returned. int.Parse throws on a non-numeric entry.
        float banben = PlayerPrefs.GetFloat("banben") * 10;
        int arrLen = updatetype.Count;
        for (int i = 0; i < arrLen; i++)
        {
            string[] str = updatetype[i].RemindVersion.Split(',');
            for (int j = 0; j < str.Length; j++)
            {
                if (Math.Abs(banben - int.Parse(str[j])) < 0.1f)
                {
                    return updatetype[i].RemindTimes;
                }
            }
        }

        // With no matching version, "remindversion4_0" is reset to 0 and no reminders are
        // returned.
        PlayerPrefs.SetInt("remindversion4_0", 0);
        return 0;
    }

    /// <summary>
    /// 获取强推文本
    /// </summary>
    /// <returns></returns>
    public string[] getUpdateContent()
    {
        // Fixed order: the uppercased title, then the content, then the button text.
        string[] str = new string[3];

        PopupBean Popupitem = config.Update.Popup;
        str[0] = Popupitem.Title.getValue().ToUpper();
        str[1] = Popupitem.Content.getValue();
        str[2] = Popupitem.Button.getValue();

        return str;
    }

    public string GetAppid()
    {
        return "com.example.wordpuzzle";
    }

    public bool frogQuest()
    {
        // True once the player has finished at least the first level listed in the English
        // SingleLevels, and only while "usertype4_0" does not exceed UFO_Enable. This check uses
        // <=, while the quest and Facebook checks use <.
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        if (usertype > config.Strategies.UFO_Enable)
        {
            return false;
        }


        int finished = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
        UFOItemBean UFOitem;
        UFOitem = config.Strategies.UFO_Levels.EN;
        string[] str = UFOitem.SingleLevels.Split(',');
        int level = int.Parse(str[0]);
        if (level > finished)
        {
            return false;
        }

        return true;
    }

    public bool FrogActive()
    {
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        if (usertype > config.Strategies.UFO_Enable)
        {
            return false;
        }

        // A replayed level, where the current level is below the finished count, never shows it.
        if (ShareClass.guan < PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {
            return false;
        }
        UFOItemBean UFOitem;
        UFOitem = config.Strategies.UFO_Levels.Other;

        // Language 0 uses the EN level set; every other language uses Other.
        if (ShareClass.languageNow == 0)
        {
            UFOitem = config.Strategies.UFO_Levels.EN;
        }

        string[] str = UFOitem.SingleLevels.Split(',');
        // The config lists one-based level numbers, so the zero-based guan is shifted by one
        // before matching.
        int levelNum = ShareClass.guan + 1;
        string level = levelNum.ToString();
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == level)
            {
                return true;
            }
        }

        if (levelNum < UFOitem.Regular_StartLevel)
        {
            return false;
        }

        // After the explicit list, levels repeat on an interval. With Regular_StartLevel 20 and an
        // interval of 5, levels 20, 25 and 30 match and 22 does not.
        return (levelNum - UFOitem.Regular_StartLevel) % UFOitem.Regular_LevelIntervel == 0;
    }

    public int UfoCoin()
    {
        return Usertype.UFO_Coins;

    }

    public bool MulActive()
    {
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        if (usertype > config.Strategies.LetterHints_enable)
        {
            return false;
        }
        // Hidden before level 30 and on the level already stored in "mulhintLV".
        if (ShareClass.guan < 30 || ShareClass.guan == PlayerPrefs.GetInt("mulhintLV"))
        {
            return false;
        }
        return true;
    }

    public bool fbactive()
    {
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        // Same pattern as questActive, with the Facebook_enable threshold; Askactive below uses
        // AskFriends_enable.
        if (usertype < config.Strategies.Facebook_enable)
        {
            return true;
        }
        return false;
    }

    public bool Askactive()
    {
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        if (usertype < config.Strategies.AskFriends_enable)
        {
            return true;
        }
        return false;
    }

    public string getAskFrendcontent()
    {
        // Appends a fixed share link to the localized config text.
        return config.Strategies.AskFriends_words.getValue() + "https://share.example/word";
    }

    public string getAskFrendImcontent()
    {
        string content = config.Strategies.AskFriends_words.getValue();
        // Keeps only the text before the first " #". The text needs that marker, because a missing
        // one gives -1 and Substring then throws.
        int hashLocation = content.IndexOf(" #");
        content = content.Substring(0, hashLocation);
        return content;
    }

    public bool isRemoveAds()
    {
        // Radtype is reset to 0 on every call, before any check.
        ShareClass.Radtype = 0;

        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            return false;
        }

        RemoveADSBean removeADS = config.Strategies.RemoveADS;

        // Players shown the offer more than PopupTimes times no longer get it.
        int removePopTimes = PlayerPrefs.GetInt("removePopTimes");
        if (removePopTimes > removeADS.PopupTimes)
        {
            return false;
        }

        RemoveAdsitemBean removeAdsitem = removeADS.Nomal;
        // The Test item replaces Nomal only inside the TestDate window for listed countries.
        // TestDate is split on '-', so each of its two dates must be written without hyphens for
        // Convert.ToDateTime to parse them.
        string[] timeStr = removeADS.TestDate.Split('-');
        if (removeADS.TestCountry.ToLower() != "x" && contry != string.Empty && removeADS.TestCountry.ToLower().IndexOf(contry) != -1)
        {
            if (DateTime.Now.Date >= Convert.ToDateTime(timeStr[0]))
            {
                if (DateTime.Now.Date <= Convert.ToDateTime(timeStr[1]))
                {
                    removeAdsitem = removeADS.Test;
                }
            }
        }

        // Level trigger: the level must lie past the last level where this language already showed
        // the offer. Config levels are one-based, so a listed level 15 fires at guan 14, and the
        // shown level is stored to prevent a repeat.
        int adLevel = PlayerPrefs.GetInt(ShareClass.AdsLArr[ShareClass.languageNow]);
        if (ShareClass.guan > adLevel)
        {
            string[] arr = removeAdsitem.Level.Split(',');
            int arrLen = arr.Length;
            for (int i = 0; i < arrLen; i++)
            {
                int adshow = int.Parse(arr[i]);
                if (ShareClass.guan == (adshow - 1))
                {
                    PlayerPrefs.SetInt(ShareClass.AdsLArr[ShareClass.languageNow], ShareClass.guan);
                    ShareClass.adday_level = ShareClass.guan;
                    StasticsReporter.reportRemoveAds();
                    return true;
                }
            }
        }

        // Day trigger: it fires at most once per chelue.dayanz day, and only on the exact
        // DayLevel-th qualifying call in this session. Once numberGame passes DayLevel it cannot
        // fire again until a restart.
        int shownDay = PlayerPrefs.GetInt("RemAdsDay");
        int day = chelue.dayanz();
        if (day == shownDay)
        {
            return false;
        }

        numberGame++;
        if (numberGame != removeAdsitem.DayLevel)
        {
            return false;
        }

        string[] day_arr = removeAdsitem.Day.Split(',');
        int dayCount = day_arr.Length;

        for (int i = 0; i < dayCount; i++)
        {
            int adshow = int.Parse(day_arr[i]);
            if (adshow == day)
            {
                PlayerPrefs.SetInt("RemAdsDay", day);
                ShareClass.adday_level = day;
                StasticsReporter.reportRemoveAds();
                return true;
            }
        }

        return false;
    }


    public bool isplayAd()
    {
        // Checks run in a fixed order: a purchase, the first level, then a review prompt pending
        // on this level. After those come the A/B test groups, and only when TestADType answers 2
        // do the config tiers decide.
        int closeType = PlayerPrefs.GetInt("hsales");
        if (closeType != 0)
        {
            return false;
        }

        if (ShareClass.guan == 0)
        {
            return false;
        }

        if (getRtype() != -1)
        {
            return false;
        }


        int isTestAds = TestADType();

        if (isTestAds != 2)
        {
            return isTestAds == 1;
        }

        FullScreenADSBean fsads = config.Strategies.FullScreenADS;

        // Compared with uppercase "X" without lowering, unlike the other test-country checks.
        // contry is also reloaded from PlayerPrefs here.
        if (fsads.TestCountry != "X")
        {
            string AduserCon = fsads.TestCountry.ToLower();
            contry = PlayerPrefs.GetString("Contry");
            string[] timeStr = fsads.TestTime.Split('-');
            if (contry != string.Empty && AduserCon.IndexOf(contry) != -1)
            {
                if (DateTime.Now.Date >= Convert.ToDateTime(timeStr[0]))
                {
                    if (DateTime.Now.Date <= Convert.ToDateTime(timeStr[1]))
                    {
                        return isAd(fsads.Test);
                    }
                }
            }
        }

        // Outside the test window, ContryA players use the PayCountry tiers and all others use
        // Other.
        if (ContryA)
        {
            return isAd(fsads.PayCountry);
        }

        return isAd(fsads.Other);
    }

    public void initTestScreen()
    {
        // The start-level test and the level-range test are exclusive: a player matching the first
        // returns before the second is considered.
        if (contry == string.Empty)
        {
            return;
        }

        string startTypeCon = config.Strategies.Test_FADStartLevel_Country.ToLower();

        if (startTypeCon.Equals("1") || startTypeCon.Contains(contry))
        {
            // Four start-type groups, 0..3, which adsForStart reads back.
            int type = UnityEngine.Random.Range(0, 10000) % 4;
            PlayerPrefs.SetInt("fulladsstarttype5_0", type);
            StasticsReporter.ReportAdsStartPlayer(type);
            return;
        }

        TestScreenAdsBean levelAdsbean = config.Strategies.Test_FullADS;
        if (levelAdsbean.Country.Equals("1") || levelAdsbean.Country.ToLower().Contains(contry))
        {
            // The group number encodes GA_number and the group. For example, GA_number 7, TestType
            // 3 and a roll giving type 2 yields 7*10 + 2 + 1 = 73.
            int n = levelAdsbean.GA_number * 10;
            int type = UnityEngine.Random.Range(0, 10000) % levelAdsbean.TestType;
            n = n + type + 1;
            
            // The range, frequency and interval of the chosen group are stored, so adsForLevel and
            // ScreenAdsinterval work from PlayerPrefs on later launches.
            PlayerPrefs.SetString("fulladslevelrange5_0", levelAdsbean.TestLevelRange);

            PlayerPrefs.SetString("fulladslevelfrequency5_0", levelAdsbean.Test[type].LevelADsFrequency);
            PlayerPrefs.SetInt("fullleveltime5_0", levelAdsbean.Test[type].TimeInterval);

            PlayerPrefs.SetInt("fulladsnumber5_0", n);
            StasticsReporter.ReportLevelAdsPlayer(n);
        }
    }


    /// <summary>
    /// Returns 0 or 1 as a final answer from a test group, or 2 when no group is stored. The start
    /// test wins if both keys exist.
    /// </summary>
    private int TestADType()
    {
        int isadplay;
        isadplay = 2;

        if (PlayerPrefs.HasKey("fulladsstarttype5_0"))
        {
            return adsForStart();
        }

        if (PlayerPrefs.HasKey("fulladsnumber5_0"))
        {
            return adsForLevel();
        }

        return isadplay;
    }

    /// <summary>
    /// Levels above 34 always show an ad and levels below 10 never do. Types 0 and 1 start at level
    /// 10 and show on every second or third level; types 2 and 3 start at 20. For example, type 1
    /// shows at 10, 13 and 16, while type 3 at guan 22 gives (22-20)%3 = 2, so no ad.
    /// </summary>
    private int adsForStart()
    {
        int isadplay = 0;
        int type = PlayerPrefs.GetInt("fulladsstarttype5_0");

        if (ShareClass.guan > 34)
        {
            isadplay = 1;
        }
        else if (ShareClass.guan < 10)
        {
            isadplay = 0;
        }
        else if (type == 0)
        {
            isadplay = (ShareClass.guan - 10) % 2 != 0 ? 0 : 1;
        }
        else if (type == 1)
        {
            isadplay = (ShareClass.guan - 10) % 3 != 0 ? 0 : 1;
        }
        else if (ShareClass.guan < 20)
        {
            isadplay = 0;
        }
        else if (type == 2)
        {
            isadplay = (ShareClass.guan - 20) % 2 != 0 ? 0 : 1;
        }
        else
        {
            isadplay = (ShareClass.guan - 20) % 3 != 0 ? 0 : 1;
        }

        return isadplay;
    }

    private int adsForLevel()
    {
        int isadplay = 0;
        // The level test is loaded lazily on the first call, using leveltime -1 as the marker.
        if (leveltime == -1)
        {
            initAdsForlevel();
        }

        int adsinter = ScreenAdsinterval();

        // Past the last threshold an ad always shows, without the elapsed-time check.
        if (ShareClass.guan > levelads[levelads.Count - 1])
        {
            isadplay = 1;
        }

        if (ShareClass.guan < levelads[0])
        {
            isadplay = 0;
        }
        else
        {
            // Finds the segment whose upper threshold is above guan, then applies the frequency of
            // that segment, counted from its start. With range "10,20,40" (stored as 9, 19, 39)
            // and frequencies "2,3", guan 25 falls in 19..38 and (25-19)%3 = 0, so an ad shows if
            // adsinter is positive. Guan 12 gives (12-9)%2 = 1, so no ad.
            for (int i = 0; i < levelads.Count; i++)
            {
                if (ShareClass.guan < levelads[i])
                {
                    // With fewer frequencies than segments, the uncovered segments always show an
                    // ad.
                    if (levelFq.Count < i)
                    {
                        isadplay = 1;
                    }
                    else
                    {
                        int frequency = levelFq[i - 1];
                        // A frequency of 0 disables ads in that segment.
                        if (frequency == 0)
                        {
                            isadplay = 0;
                        }
                        else
                        {
                            if ((ShareClass.guan - levelads[i - 1]) % frequency == 0 && adsinter > 0)
                            {
                                isadplay = 1;
                            }
                        }
                    }

                    break;
                }
            }
        }

        return isadplay;
    }

    public int ScreenAdsinterval()
    {
        // Without a level test the fixed 10 is returned, which passes the positive check in
        // adsForLevel.
        if (!PlayerPrefs.HasKey("fullleveltime5_0"))
        {
            return 10;
        }

        if (leveltime == -1)
        {
            initAdsForlevel();
        }

        // Seconds elapsed since adsTime, minus the interval in minutes. At 500 s with adsTime 200
        // and leveltime 4 the result is 500-200-240 = 60, so an ad is allowed; a negative value
        // blocks it.
        int adsinter = (int) Time.realtimeSinceStartup - adsTime - leveltime * 60;

        testEvent.Gaevent(string.Format("{0}min:{1}", leveltime, adsinter));
        return adsinter;
    }

    private void initAdsForlevel()
    {
        leveltime = PlayerPrefs.GetInt("fullleveltime5_0");
        string strisad = PlayerPrefs.GetString("fulladslevelrange5_0");
        string[] arr = strisad.Split(',');
        levelads.Clear();
        for (int i = 0; i < arr.Length; i++)
        {
            // Range values are stored minus one so they compare directly with the zero-based guan.
            // int.Parse throws on empty or non-numeric entries, so both keys must hold
            // comma-separated integers.
            levelads.Add(int.Parse(arr[i]) - 1);
        }


        strisad = PlayerPrefs.GetString("fulladslevelfrequency5_0");
        arr = strisad.Split(',');
        levelFq.Clear();
        for (int i = 0; i < arr.Length; i++)
        {
            levelFq.Add(int.Parse(arr[i]));
        }
    }

    private bool isAd(List<FullScreenItem> items)
    {
        // The first tier whose LevelRange exceeds guan decides. Show_PerLevel 0 means no ads in
        // that tier; otherwise levels divisible by it show one. With tiers (20, 0) and (60, 3),
        // guan 15 gives false and guan 33 gives true; levels past every tier give false.
        int itemLen = items.Count;
        for (int i = 0; i < itemLen; i++)
        {
            int levelRange = items[i].LevelRange;
            if (ShareClass.guan < levelRange)
            {
                if (items[i].Show_PerLevel == 0)
                {
                    return false;
                }

                if (ShareClass.guan % items[i].Show_PerLevel == 0)
                {
                    return true;
                }

                return false;
            }
        }

        return false;
    }

    public int[] bwcoin(int length)
    {
        // Returns a pair: index 0 is the coin amount to show and index 1 is the reward for a bonus
        // word of the given length.
        int[] coinsArr = new int[2];

        BonusWordBean BWObj = config.Strategies.BonusWord;
        if (BWObj.TestBWCountry.ToLower() != "x")
        {
            string AduserCon = BWObj.TestBWCountry.ToLower();
            string[] timeStr = BWObj.TestBWTime.Split('-');
            if (contry != string.Empty && AduserCon.IndexOf(contry) != -1)
            {
                if (DateTime.Now.Date >= Convert.ToDateTime(timeStr[0]))
                {
                    if (DateTime.Now.Date <= Convert.ToDateTime(timeStr[1]))
                    {
                        coinsArr[0] = BWObj.TestBWCoins_Show;
                        // The test table starts at length 2, so a length of 2 reads index 0.
                        coinsArr[1] = BWObj.TestBW2_7[length - 2];
                        return coinsArr;
                    }
                }
            }
        }

        // Language 0 uses the EN fields, which start at length 3. Shorter words give 0, and length
        // 5 reads index 2.
        if (ShareClass.languageNow == 0)
        {
            coinsArr[0] = BWObj.BWCoins_EN_Show;
            if (length < 3)
            {
                coinsArr[1] = 0;
            }
            else
            {
                coinsArr[1] = BWObj.EnglishBW3_7[length - 3];
            }

            return coinsArr;
        }

        // Other languages use one flat value below length 5 and another from 5 up.
        coinsArr[0] = BWObj.BWCoins_OtherL_Show;
        if (length < 5)
        {
            coinsArr[1] = BWObj.OtherLBW2_3_4;
        }
        else
        {
            coinsArr[1] = BWObj.OtherLBW5_6_7;
        }

        return coinsArr;
    }


    private void initVedio()
    {
        // A stored video test group takes precedence over the config tiers.
        if (PlayerPrefs.HasKey("videonumber5_0"))
        {
            chelue.freetime = PlayerPrefs.GetInt("videotimeinterval5_0");
            chelue.freenumb = PlayerPrefs.GetInt("videotimes5_0");
            chelue.freecoin = PlayerPrefs.GetInt("videocoins5_0");
            return;
        }

        VideoBean vedioit = config.Strategies.Video;

        List<VideoitemBean> items;

        int dayanz = chelue.dayanz();

        if (chelue.usertype)
        {
            chelue.freecoin = vedioit.Paycoin;
            items = vedioit.Pay;
        }
        else
        {
            chelue.freecoin = vedioit.NoPaycoin;
            items = vedioit.NoPay;
        }

        // Picks the first tier whose Days exceeds the player's day count, so tiers at 3, 7 and 30
        // days with day 5 pick the second. If no tier matches, freetime and freenumb keep their
        // earlier values while freecoin is already set.
        int arrLen = items.Count;
        for (int i = 0; i < arrLen; i++)
        {
            if (items[i].Days > dayanz)
            {
                chelue.freetime = items[i].Time_Interval;
                chelue.freenumb = items[i].Times;
                break;
            }
        }
    }

    private void initTestVideo()
    {
        if (contry == string.Empty)
        {
            return;
        }
        string levelVideoCon = config.Strategies.Test_Video.Country.ToLower();

        if (levelVideoCon.Equals("1") || levelVideoCon.Contains(contry))
        {
            TestVideoBean testVideo = config.Strategies.Test_Video;

            // Same group encoding as the full-screen test. It is stored under "videonumber5_0",
            // whose presence makes initVedio use these values.
            int n = testVideo.GA_number * 10;
                
            int type = UnityEngine.Random.Range(0, 10000) % testVideo.TestType;
            PlayerPrefs.SetInt("videotimeinterval5_0", testVideo.Type[type].TimeInterval);
            PlayerPrefs.SetInt("videocoins5_0", testVideo.Type[type].Coins);
            PlayerPrefs.SetInt("videotimes5_0", testVideo.Type[type].Times);

            n = n + type + 1;
            PlayerPrefs.SetInt("videonumber5_0", n);
            StasticsReporter.ReportVideotestPlayer(n);
        }
    }

    public int ToSpecialCoin
    {
        get
        {
            // Besides returning coins, the getter sets specialTime: 200 coins and 1500 for players
            // without a purchase, 500 and 1200 otherwise.
            int hsales = PlayerPrefs.GetInt("hsales");

            if (hsales == 0)
            {
                specialTime = 1500;
                return 200;
            }

            specialTime = 1200;
            return 500;
        }
    }

    public static void IsbigR()
    {
        // Every call with a positive "hsales" increments "buynums4_4". It then sets "buytypebig"
        // once, when the count passes 2 or "hsales" is 4..8 or 13..15; after the flag exists only
        // the counter changes. speAdd reads the flag.
        int hsales = PlayerPrefs.GetInt("hsales");
        if (hsales > 0)
        {
            int buynums4_4 = PlayerPrefs.GetInt("buynums4_4") + 1;
            PlayerPrefs.SetInt("buynums4_4", buynums4_4);
            if (PlayerPrefs.HasKey("buytypebig"))
            {
                return;
            }

            if (buynums4_4 > 2 || (hsales >= 4 && hsales < 9) || (hsales > 12 && hsales < 16))
            {
                PlayerPrefs.SetInt("buytypebig", 1);
                StasticsReporter.reportUsebigbuyType(0);
            }
        }
    }

    public int speAdd(int n)
    {
        List<PriceItemBean> list = new List<PriceItemBean>();
        if (PlayerPrefs.HasKey("buytypebig"))
        {
            list = config.Strategies.Special_Offer_LargePayUser.getValue(n);
        }
        else
        {
            list = config.Strategies.SpecialOffer.getValue(n);
        }

        // Selects an offer index by weights in tenths. With Prob 3, 5 and 2, rolls 0..2 give 0,
        // 3..7 give 1 and 8..9 give 2. If the weights sum to less than 10, rolls beyond the sum
        // give 0.
        int random = UnityEngine.Random.Range(0, 10);

        int listCount = list.Count;

        int idx = 0;
        for (int i = 0; i < listCount; i++)
        {
            idx += list[i].Prob;
            if (random < idx)
            {
                return i;
            }
        }

        return 0;
    }


    public int getSpewCoin()
    {
        // The Test tiers apply only to listed countries inside the TestTime window; everyone else
        // uses Set.
        SpecialWordBean spwobject = config.Strategies.SpecialWord;
        string spwCon = spwobject.TestCountry.ToLower();

        if (spwCon != "x")
        {
            string[] timeStr = spwobject.TestTime.Split('-');
            if (contry != string.Empty && spwCon.IndexOf(contry) != -1)
            {
                if (DateTime.Now.Date >= Convert.ToDateTime(timeStr[0]))
                {
                    if (DateTime.Now.Date <= Convert.ToDateTime(timeStr[1]))
                    {
                        return getspewc(spwobject.Test);
                    }
                }
            }
        }

        return getspewc(spwobject.Set);
    }

    private int getspewc(List<SpecialWorditemBean> arr)
    {
        // Returns the coins of the first tier whose Level exceeds guan, and 2 past all tiers.
        int arrLen = arr.Count;
        for (int i = 0; i < arrLen; i++)
        {
            if (ShareClass.guan < arr[i].Level)
            {
                return arr[i].Coins;
            }
        }

        return 2;
    }

    private void initReviewType()
    {
        // Chooses the review config index: 0 for countries in the first entry's list (the same
        // test as RateA), 1 for ContryA countries and 2 otherwise. TypeArr must contain the chosen
        // index.
        ReviewBean rebean = config.Strategies.Review;

        string userCon = rebean.TypeArr[0].Country.ToLower();
        if (contry != string.Empty && userCon.IndexOf(contry) != -1)
        {
            Rtype = 0;
        }
        else if (ContryA)
        {
            Rtype = 1;
        }
        else
        {
            Rtype = 2;
        }
    }

    public int getRtype()
    {
        // Once "rted" exists, no prompt is returned.
        if (PlayerPrefs.HasKey("rted"))
        {
            return -1;
        }

        // The one-based next level is matched against Level, and the Type at the same position is
        // returned. With Level "5,15", Type "1,2" and guan 14, the match is at position 1 and the
        // result is 2.
        int guan = ShareClass.guan + 1;
        ReviewItemBean rev = config.Strategies.Review.TypeArr[Rtype];
        string[] nums = rev.Level.Split(',');
        int arrLen = nums.Length;
        for (int i = 0; i < arrLen; i++)
        {
            if (guan.ToString() == nums[i])
            {
                // A level at or below the one stored in RateLArr for this language returns -1, so
                // a replayed level gets no prompt.
                if (ShareClass.guan <= PlayerPrefs.GetInt(ShareClass.RateLArr[ShareClass.languageNow]))
                {
                    return -1;
                }

                string[] types = rev.Type.Split(',');
                return int.Parse(types[i]);
            }
        }

        return -1;
    }

    /// <summary>
    /// 获取评分文字
    /// </summary>
    /// <returns></returns>
    public string getRcontent(int n)
    {
        // English text comes straight from the config array; other languages use the localized key
        // "Ratetext" plus the index.
        if (ShareClass.languageNow == 0)
        {
            return config.Strategies.Review.Content[n];
        }
        else
        {
            string key = string.Format("Ratetext{0}", n);
            string last = LanguageService.Instance.GetStringByKey(key, string.Empty);
            return last;
        }
    }


    public void sentNotice()
    {
        if (config == null)
        {
            return;
        }

        // Computes the time left until 72000 seconds after midnight, split into hours, minutes and
        // seconds. At 18:30:00 that is 72000-64800-1800 = 5400 s, which gives 1 h 30 min 0 s.
        // Later in the day the parts turn negative (21:00 gives -1 h), and TimeSpan adds them, so
        // the delay still lands on that clock time.
        int h = 72000;
        int s = h - DateTime.Now.Hour * 60 * 60;
        s = s - DateTime.Now.Minute * 60;
        s = s - DateTime.Now.Second;

        int jian = s / 3600;
        s = s % 3600;
        int fen = s / 60;
        int miao = s % 60;

        NotificationBean notification = config.Strategies.Notification;
        string[] str = notification.BarDays.Split(',');
        for (int i = 0; i < str.Length; i++)
        {
            int day = int.Parse(str[i]);
            // Each configured day adds 24 hours per day to the time left today.
            TimeSpan delay = new TimeSpan(jian + day * 24, fen, miao);
            tuisong.notice(day, delay, getNoticeContent(day));
        }

        // When ShareClass.IfNotAndroid() is true the BannerDays are not sent. Otherwise each send
        // uses the sendtype that getNoticeContent set for the same day just before.
        if (ShareClass.IfNotAndroid())
        {
            return;
        }

        str = notification.BannerDays.Split(',');
        for (int i = 0; i < str.Length; i++)
        {
            int day = int.Parse(str[i]);
            TimeSpan delay = new TimeSpan(jian + day * 24, fen, miao);
            string content = getNoticeContent(day);
            tuisong.send(day, sendtype, content, delay);
        }
    }

    private string getNoticeContent(int day)
    {
        // Uses the first entry whose Days list contains the day. sendtype is 3 for entry 0 and 1
        // for the rest, and entries past index 1 also lower giftday.
        List<NotificationItemBean> arr = config.Strategies.Notification.Content;

        int arrLen = arr.Count;
        for (int i = 0; i < arrLen; i++)
        {
            string arrStr = arr[i].Days;
            if (intInarr(arrStr, day))
            {
                string sentence = arr[i].Sentence.getValue();
                sendtype = 1;
                if (i == 0)
                {
                    sendtype = 3;
                }

                if (i > 1 && day < giftday)
                {
                    giftday = day;
                }


                // The localized fallback index is capped at 2, so entries 2 and up share the key
                // "tuisong2".
                int idxc = i;
                if (idxc > 2)
                {
                    idxc = 2;
                }

                // Entry 1 needs tuisong.tui_word for its {0} placeholder. Without it, entry 0's
                // sentence is used, or the localized "tuisong0" if that sentence is "x".
                if (idxc == 1 && tuisong.tui_word == null)
                {
                    sentence = arr[0].Sentence.getValue();
                    if (sentence.ToLower() != "x")
                    {
                        return sentence;
                    }

                    idxc = 0;
                }

                // "x" in the config means the localized text is used instead.
                if (sentence.ToLower() == "x")
                {
                    sentence = Language.LanguageService.Instance.GetStringByKey("tuisong" + idxc, string.Empty);
                }

                if (idxc == 1)
                {
                    sentence = string.Format(sentence, tuisong.tui_word);
                }

                return sentence;
            }
        }

        // Empty when no entry lists the day.
        return string.Empty;
    }

    private bool intInarr(string arr, int day)
    {
        // Parses each comma-separated entry; a non-numeric entry throws.
        string[] arrDay = arr.Split(',');
        int arrLen = arrDay.Length;
        for (int i = 0; i < arrLen; i++)
        {
            if (day == int.Parse(arrDay[i]))
            {
                return true;
            }
        }

        return false;
    }


    private void initUsertype()
    {
        // Must run after puanduanUsertype has set chelue.usertype.
        if (chelue.usertype)
        {
            Usertype = config.Strategies.User_type.Pay_User;
        }
        else
        {
            Usertype = config.Strategies.User_type.NoPay_User;
        }
    }

    public int GetInitCoins()
    {
        return Usertype.Init_Coins;

    }


    /// <summary>
    /// 获取提示价格
    /// </summary>
    /// <returns></returns>
    public int GethintPrice()
    {
        // A stored hint-price test group overrides the user type price. While the lucktime object
        // is active the price is scaled by its hintc and truncated, so 60 at 0.5 gives 30.
        int hintp = Usertype.Hint_Price;
        if (PlayerPrefs.HasKey("hintpirce5_0"))
        {
            hintp = PlayerPrefs.GetInt("hintpirce5_0");
        }
        if (lucktime.single != null && lucktime.single.gameObject.activeSelf)
        {
            return (int) (hintp * lucktime.single.hintc);
        }

        return hintp;
    }


    /// <summary>
    /// 获取Key价格
    /// </summary>
    /// <returns></returns>
    public int GetLetterHintsCoins(int n)
    {
        // Length 3 has a fixed price; longer words index LetterHints_Coins4_7 from 0 at length 4.
        if (n == 3)
        {
            return 150;
        }
        return Usertype.LetterHints_Coins4_7[n - 4];
    }

    /// <summary>
    /// 获取释义
    /// </summary>
    /// <param name="wordlenth"></param>
    /// <returns></returns>
    public int GetDefinition(int wordlenth)
    {
        // Indexed directly by word length, starting at 0.
        return Usertype.Definition0_7[wordlenth];
    }

    /// <summary>
    /// 大礼包奖励
    /// </summary>
    /// <returns></returns>
    public int GetPackageReward()
    {
        List<string> Package = Usertype.Package_reward;
        
        int len = Package.Count;
        for (int i = 0; i < len; i++)
        {
            // Entries read "limit:min-max". The first entry whose limit is at least
            // ShareClass.Pack gives a random value, min inclusive and max exclusive, so "10:50-80"
            // with Pack 7 gives 50..79. Past all limits the result is 90..99.
            string[] dataSplit = Package[i].Split(':');
            int guan = int.Parse(dataSplit[0]);
            if (ShareClass.Pack <= guan)
            {
                string[] lastData = dataSplit[1].Split('-');
                return UnityEngine.Random.Range(int.Parse(lastData[0]), int.Parse(lastData[1]));
                
            }
        }

        return UnityEngine.Random.Range(90, 100);
    }

    /// <summary>
    /// 节日活动转盘奖励
    /// </summary>
    /// <returns></returns>
    public int getSpinCoin()
    {
        // A roll of 0..9 is matched against the cumulative Prob weights, and the chosen entry's
        // "min-max" range gives the coins, max exclusive. If the weights never exceed the roll,
        // 90..119 is returned.
        int rand = UnityEngine.Random.Range(0, 1000) % 10;

        List<RewardItem> spinRewards = Usertype.Spin_Reward;

        int rewardArrLen = spinRewards.Count;
        int idx = 0;

        for (int i = 0; i < rewardArrLen; i++)
        {
            idx += spinRewards[i].Prob;
            if (idx > rand)
            {
                string sp = spinRewards[i].Coins;
                string[] sps = sp.Split('-');

                rand = UnityEngine.Random.Range(int.Parse(sps[0]), int.Parse(sps[1]));
                return rand;
            }
        }

        return UnityEngine.Random.Range(90, 120);
    }


    private LuckyWheelBean luckwheel
    {
        get { return config.Strategies.LuckyWheel; }
    }

    public bool LuckWheelActive()
    {
        return false;
    }

    public int LuckSelect()
    {
        // The persisted spin counter is read and then incremented, and the old value modulo
        // RepeatRange picks the first strategy whose RollTimes exceeds it. With RepeatRange 10 and
        // RollTimes 3 and 10, spins 0..2 use the first strategy, 3..9 the second, and spin 10
        // starts the cycle again.
        int numTotal = PlayerPrefs.GetInt("luckywheeltotal");

        PlayerPrefs.SetInt("luckywheeltotal", numTotal + 1);


        int allRange = numTotal % luckwheel.RepeatRange;

        int luckLen = luckwheel.Strategy.Count;
        for (int i = 0; i < luckLen; i++)
        {
            if (allRange < luckwheel.Strategy[i].RollTimes)
            {
                // seletItem picks the Probability entry, and that entry's GetNum gives the result.
                int idx = luckwheel.Strategy[i].seletItem();

                return luckwheel.Probability[idx].GetNum();
            }
        }

        return luckwheel.Probability[0].GetNum();
    }


    public int luckwheelCost
    {
        get { return luckwheel.Cost; }
    }

    private SkiplevelBean skip
    {
        get { return config.Strategies.SkipLevel; }
    }

    public int skipCoin()
    {
        return skip.SkipLevelsCoins;
    }

    public bool SkipLevelActive(int n)
    {
        // Only when "usertype4_0" is below SkipLevelsEnable, n is above 4 and the current level is
        // not the last one.
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        if (skip.SkipLevelsEnable > usertype)
        {
            if (n > 4)
            {
                if (ShareClass.guan < ShareClass.Guannum - 1)
                {
                    return true;
                }

                return false;
            }
        }

        return false;
    }

    public List<int> skipnum(int L, int w)
    {
        List<int> times = skip.SkipLevelsTimes_Letter_Words_X;

        List<int> returnN = new List<int>();
        // Each multiplier is scaled by both arguments, so multipliers [1, 2] with L 5 and w 3 give
        // [15, 30].
        for (int i = 0; i < times.Count; i++)
        {
            returnN.Add(times[i] * L * w);
        }

        return returnN;
    }

    public DateTime DiscountStoptime()
    {
        // The config integer packs a date as year*10000 + month*100 + day, and 0 selects a fixed
        // fallback. The result is the last second of that day, parsed by Convert.ToDateTime in the
        // current culture.
        int date = config.Strategies.Test_India_HintDiscount_V4_6;
        if (date == 0)
        {
            date = 20100901;
        }

        int year = date / 10000;
        int month = (date % 10000) / 100;
        int day = date % 100;
        DateTime _date = Convert.ToDateTime(string.Format("{0}-{1:D2}-{2:D2} 23:59:59", year, month, day));

        return _date;
    }

    public static bool IsDailychallenge()
    {
        // Requires ShareClass.isDailyGame52Vs43, "usertype4_0" below DailyChallenge_enable,
        // language 0 and at least 32 finished levels. It reads single.config, so an instance with
        // config must exist.
        if (!ShareClass.isDailyGame52Vs43)
        {
            ShareClass.DailyGame = false;
            return false;
        }

        if (fbFlag)
        {
            if (!PlayerPrefs.HasKey(ShareClass.DAILYDATE))
            {
                return false;
            }
        }
        
        
        int usertype = PlayerPrefs.GetInt("usertype4_0");
        if (usertype >= single.config.Strategies.DailyChallenge_enable)
        {
            return false;
        }

        if (ShareClass.languageNow != 0)
        {
            ShareClass.DailyGame = false;
            return false;
        }

        if (PlayerPrefs.GetInt(ShareClass.FINISHNUM) < 32)
        {
            ShareClass.DailyGame = false;
            return false;
        }

        // Returns true only on the first unlock, when no DAILYDATE is stored, after calling
        // DailyOpen.Open. Later calls return false but set DailyGame true.
        if (!PlayerPrefs.HasKey(ShareClass.DAILYDATE))
        {
            PlayerPrefs.SetString(ShareClass.DAILYDATE, DateTime.Now.ToShortDateString());
            DailyOpen.Open();
            ShareClass.DailyGame = true;
            return true;
        }

        
        string dailyDate = PlayerPrefs.GetString(ShareClass.DAILYDATE);
        DateTime _date = Convert.ToDateTime(dailyDate);
        // On a new calendar day the stored date advances, and if any progress key exists the daily
        // level counter moves up. The per-day keys are then cleared and DAILYBTNCLICK is reset.
        // The date is written with ToShortDateString and read with Convert.ToDateTime, both of
        // which depend on the current culture.
        if (_date.Date < DateTime.Now.Date)
        {
            PlayerPrefs.SetString(ShareClass.DAILYDATE, DateTime.Now.ToShortDateString());
            if (PlayerPrefs.HasKey(ShareClass.DAILYDATELEVEL) || PlayerPrefs.HasKey(ShareClass.DAILYFINISHW))
            {
                int ddLevel = PlayerPrefs.GetInt(ShareClass.DAILYLEVEL);
                PlayerPrefs.SetInt(ShareClass.DAILYLEVEL, ddLevel + 1);
                StasticsReporter.ReportDailyLevelReach(ddLevel);
            }

            PlayerPrefs.DeleteKey(ShareClass.DAILYDATELEVEL);
            PlayerPrefs.DeleteKey(ShareClass.DAILYFINISHW);
            PlayerPrefs.DeleteKey(ShareClass.DAILYBONUSW);
            DailySave.init();
            int dayp = DailySave.PreviousDay(_date.Date);
            StasticsReporter.ReportDailyChallengeComplete(dayp);
            PlayerPrefs.SetInt(ShareClass.DAILYBTNCLICK, 0);
        }

        ShareClass.DailyGame = true;
        return false;
    }


    public static bool IsTestDailyContry()
    {
        // Exact match of the stored code against a fixed list.
        string c = PlayerPrefs.GetString("Contry");
        string[] temp_arr = {"au", "gb", "ph", "cn"};
        List<string> countryList = new List<string>(temp_arr);

        return countryList.Contains(c);
    }

    public static bool IsTestHardLevelSlect()
    {
        if (PlayerPrefs.GetFloat("lbanben") - 4.6f < 0)
        {
            return false;
        }
        string c = PlayerPrefs.GetString("Contry");
        string[] temp_arr = {"ca", "au", "gb"};
        List<string> countryList = new List<string>(temp_arr);

        if (countryList.Contains(c) && !PlayerPrefs.HasKey("hardlevelslect4.6"))
        {
        }

        return false;
    }

    /// <summary>
    /// 测试模式[5.0]
    /// </summary>
    public void TestMode5_0()
    {
        // contry is reloaded first because each setup below skips an empty country. Each test's
        // keys are deleted before its setup runs, since several setups do nothing while their key
        // exists, so every group is rolled again.
        contry = PlayerPrefs.GetString("Contry");


        //提示价格
        PlayerPrefs.DeleteKey("hintpircenumber5_0");
        PlayerPrefs.DeleteKey("hintpirce5_0");
        IsTestHintPirce();


        //全屏广告
        PlayerPrefs.DeleteKey("fulladsstarttype5_0");
        PlayerPrefs.DeleteKey("fulladsnumber5_0");
        PlayerPrefs.DeleteKey("fulladslevelrange5_0");
        PlayerPrefs.DeleteKey("fulladslevelfrequency5_0");
        PlayerPrefs.DeleteKey("fullleveltime5_0");
        initTestScreen();

        //视频
        PlayerPrefs.DeleteKey("videonumber5_0");
        PlayerPrefs.DeleteKey("videotimeinterval5_0");
        PlayerPrefs.DeleteKey("videocoins5_0");
        PlayerPrefs.DeleteKey("videotimes5_0");
        initTestVideo();

        PlayerPrefs.DeleteKey("letterhintsprice5_2");
        PlayerPrefs.DeleteKey("letterfrequency5_2");
        initLHAndLFPrice();

        PlayerPrefs.DeleteKey("specialoffertimecontroltype5_2");
        initSpecialOfferTimeControlTest();

        PlayerPrefs.DeleteKey(ShareClass.COUNTRY5_2VS4_3GA);
        initzTest_5_2VS4_3Test();
        
        PlayerPrefs.DeleteKey("Music");
        PlayerPrefs.DeleteKey("bgmtype5_2");
        PlayerPrefs.DeleteKey("bgmfirstday5_2");
        PlayerPrefs.DeleteKey("bgmsecondday5_2");
        PlayerPrefs.DeleteKey("bgmfirstdaystates5_2");
        PlayerPrefs.DeleteKey("bgmseconddaystates5_2");
        PlayerPrefs.DeleteKey("isreportedbgmstates");
        initzTest_5_2MusicTest();
        
    }


    private void IsTestHintPirce()
    {
        if (contry == string.Empty)
        {
            return;
        }

        
        // "1" as the country value includes every player. One of three configured prices is
        // picked, so Price needs at least three entries.
        string hintpirceCon = config.Strategies.Test_HintPirce.Country.ToLower();
        if (hintpirceCon.Equals("1") || hintpirceCon.Contains(contry))
        {
            int n = config.Strategies.Test_HintPirce.GA_number;
            PlayerPrefs.SetInt("hintpircenumber5_0", n);
            
            int type = UnityEngine.Random.Range(0, 10000) % 3;
            int prices = config.Strategies.Test_HintPirce.Price[type];
            PlayerPrefs.SetInt("hintpirce5_0", prices);
            StasticsReporter.ReportHintPricePlayer(n, prices);
        }
    }

    public bool IsTestWordContry()
    {
        // Unlike the Contains checks elsewhere, this compares whole comma-separated entries
        // without trimming, so "us, de" matches "us" but not "de".
        string isWordContry = config.Strategies.zTest_Words_V5_1.ToLower();

        if (isWordContry.Equals("1"))
        {
            return true;
        }

        string[] countrys = isWordContry.Split(',');
        string playerContry = PlayerPrefs.GetString("Contry");
        int count = countrys.Length;
        for (int i = 0; i < count; i++)
        {
            if (playerContry.Equals(countrys[i]))
            {
                return true;
            }
        }

        return false;
    }

    private void CleanTestContry()
    {
        // For players no longer in the word-test countries, the group key is removed. If they were
        // in group 1 or 2, the first entries of FinishWarr and EwkeyArr are removed as well.
        if (!IsTestWordContry())
        {
            if (PlayerPrefs.GetInt("wordtest5_1") > 0)
            {
                PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
                PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
            }

            PlayerPrefs.DeleteKey("wordtest5_1");
        }
    }

    private void initLHAndLFPrice()
    {
        // Skipped when "lbanben" is stored and below 5.2, and once either key is stored, so the
        // group is kept across launches.
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
        {
            return;
        }

        if (PlayerPrefs.HasKey("letterhintsprice5_2") || PlayerPrefs.HasKey("letterfrequency5_2"))
        {
            return;
        }

        string lhAndLfCon = config.Strategies.Test_Items.Country.ToLower();

        if (lhAndLfCon.Equals("1") || lhAndLfCon.Contains(contry))
        {
            // string.Contains("") is true, so an empty country would match any list; this guard
            // excludes it.
            if (string.IsNullOrEmpty(contry))
            {
                return;
            }
            
            int type = UnityEngine.Random.Range(0, 10000) % config.Strategies.Test_Items.TestType;
            int n = config.Strategies.Test_Items.GA_Number;
            List<TestItemsItemBean> items = config.Strategies.Test_Items.Type;
            PlayerPrefs.SetInt("letterhintsprice5_2", items[type].LH);
            PlayerPrefs.SetInt("letterfrequency5_2", items[type].LF);
            // The stored group number is one-based.
            PlayerPrefs.SetInt("lfandlhgroup5_2", type + 1);

            PlayerPrefs.SetInt("testitemsga_number5_2", n);
            StasticsReporter.ReportItemPricePlayers();
            // A zero price writes -1 to "mulhintLV", and a zero frequency writes -1 to
            // "buykeyyd4_6".
            if (PlayerPrefs.GetInt("letterhintsprice5_2") == 0)
            {
                PlayerPrefs.SetInt("mulhintLV", -1);
            }

            if (PlayerPrefs.GetInt("letterfrequency5_2") == 0)
            {
                PlayerPrefs.SetInt("buykeyyd4_6", -1);
            }
        }
    }

    private void initSpecialOfferTimeControlTest()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
        {
            return;
        }

        // Configured minutes become seconds, so 15 gives 900. The value goes to
        // shangcParent.SpecialOfferTotalTime now and is restored from the stored key on later
        // launches.
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
        {
            int n = config.Strategies.SpecialOfferTime_Test.GA_Number;
            int testType = config.Strategies.SpecialOfferTime_Test.TestType;
            List<int> speciaTime = config.Strategies.SpecialOfferTime_Test.Type;

            string specialtimeCon = config.Strategies.SpecialOfferTime_Test.Country.ToLower();

            if (specialtimeCon.Equals("1") || specialtimeCon.Contains(contry))
            {
                // Same empty-country guard as in initLHAndLFPrice.
                if (string.IsNullOrEmpty(contry))
                {
                    return;
                }
                
                int type = UnityEngine.Random.Range(0, 10000) % config.Strategies.SpecialOfferTime_Test.TestType;
                int gaNumber = config.Strategies.SpecialOfferTime_Test.GA_Number;
                List<int> typeMinutes = config.Strategies.SpecialOfferTime_Test.Type;
                
                PlayerPrefs.SetInt("specialoffertimecontrolgroup5_2", type + 1);

                PlayerPrefs.SetInt("specialoffertimega_number5_2", gaNumber);
                
                int time = typeMinutes[type] * 60;
                PlayerPrefs.SetInt("specialoffertimecontroltype5_2", time);
                StasticsReporter.ReportSpecialOfferTimePlayers();
                shangcParent.SpecialOfferTotalTime = time;
                
            }
        }
        else
        {
            shangcParent.SpecialOfferTotalTime = PlayerPrefs.GetInt("specialoffertimecontroltype5_2");
        }
    }

    private void initzTest_5_2VS4_3Test()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
        {
            return;
        }

        // Group 52 sets the three ShareClass flags true and group 43 sets them false. On later
        // launches only a stored 43 changes the flags, so group 52 keeps their default values;
        // IsDailychallenge reads isDailyGame52Vs43.
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
        {
            string isCon = config.Strategies.zTest_5_2VS4_3.ToLower();
            if (isCon.Equals("1") || isCon.Contains(contry))
            {
                if (string.IsNullOrEmpty(contry))
                {
                    return;
                }
                
                int type = UnityEngine.Random.Range(0, 10000) % 2;
                int n = 52;
                if (type == 0)
                {
                    n = 52;
                    ShareClass.isQuest = true;
                    ShareClass.isDailyGame52Vs43 = true;
                    ShareClass.isUseLfAndLH52Vs43 = true;
                }
                else
                {
                    n = 43;
                    ShareClass.isQuest = false; 
                    ShareClass.isDailyGame52Vs43 = false;
                    ShareClass.isUseLfAndLH52Vs43 = false;
                }

                PlayerPrefs.SetInt(ShareClass.COUNTRY5_2VS4_3GA, n);
                StasticsReporter.Report52VS43Players();
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA) == 43)
            {
                ShareClass.isQuest = false;
                ShareClass.isDailyGame52Vs43 = false;
                ShareClass.isUseLfAndLH52Vs43 = false;
            }
        }
    }


    private void initzTest_5_2MusicTest()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
        {
            return;
        }
        
        if (!PlayerPrefs.HasKey("bgmtype5_2"))
        {
            string isCon = config.Strategies.zTest_5_2Music.ToLower();
            if (isCon.Equals("1") || isCon.Contains(contry))
            {
                // Players without a country, like those outside the test, get "ismusictestuser5_2"
                // 0, music off and a first-day timestamp. The HasKey check on "bgmtype5_2" then
                // skips them next time.
                if (string.IsNullOrEmpty(contry))
                {
                    PlayerPrefs.SetInt("ismusictestuser5_2",0);
                    PlayerPrefs.SetInt("bgmtype5_2",0);
                    PlayerPrefs.SetInt("Music",0);
                    string firstday0 = System.DateTime.Now.ToString();
                    PlayerPrefs.SetString("bgmfirstday5_2",firstday0);
                    return;
                }
                
                // Four background-music groups plus an independent 50/50 music switch.
                int type = UnityEngine.Random.Range(0, 10000) % 4;
                PlayerPrefs.SetInt("bgmtype5_2",type);

                int music = UnityEngine.Random.Range(0, 10000) % 2;
                PlayerPrefs.SetInt("Music", music);

                bool isMusicTest = false;
                if (music == 1)
                {
                    isMusicTest = true;
                }
                StasticsReporter.ReportV52Music_Players(type, isMusicTest);

                DateTime _day = DateTime.Now;
                // The timestamp uses DateTime.ToString, so its format follows the current culture.
                string firstday = _day.ToString();
                PlayerPrefs.SetString("bgmfirstday5_2",firstday);

                // The first-day state joins the system volume ("Mute" or "Music") with the
                // assigned switch ("Off" or "On"). For example, "MusicOff" means the device volume
                // was up and music was assigned off.
                string lastState = "Mute";
                if (ShareClass.GetSystemAudioVolume() > 0)
                {
                    lastState = "Music";
                }

                string curState = "Off";
                if (music == 1)
                {
                    curState = "On";
                }
                    
                string finalState = lastState + curState;

                PlayerPrefs.SetString("bgmfirstdaystates5_2",finalState);
                Debug.Log("firstdateStates:"+finalState);
                PlayerPrefs.SetInt("ismusictestuser5_2",1);
            }
            else
            {
                PlayerPrefs.SetInt("ismusictestuser5_2",0);
                PlayerPrefs.SetInt("bgmtype5_2",0);
                PlayerPrefs.SetInt("Music",0);
                string firstday = System.DateTime.Now.ToString();
                PlayerPrefs.SetString("bgmfirstday5_2",firstday);
            }
            
        }
    }
    
    
    
    
}
