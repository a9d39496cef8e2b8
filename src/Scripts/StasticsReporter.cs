/*
 * Turns game events into colon-separated text events and sends each one through the private
 * DesignEvent at the bottom. DesignEvent drops every event once the "rubbishusers4_8" key exists,
 * passes events to testEvent.Gaevent in ShareClass.TestMode, and otherwise passes them to
 * GameAnalytics.NewDesignEvent. The report methods draw on ShareClass statics, chelue.dayanz(),
 * jiluActivetime.totaltime and many PlayerPrefs keys, and several of them keep counters or
 * snapshots in PlayerPrefs that later calls compare against. Experiment groups are stored as
 * PlayerPrefs ints that either index the static label arrays or are split into tens and units
 * digits, and each extra event is sent only while its group key exists. The entry points
 * reportPurchaseSpace, reportVideo and the two full-screen ad methods each call a chain of
 * helpers, so one game action can send many events.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using System;
using System.Text.RegularExpressions;
/// <summary>
/// Every member is static, so all state lives in these static fields and in PlayerPrefs rather than
/// in an instance.
/// </summary>
public class StasticsReporter : UnityEngine.Object{
    /// <summary>
    /// Labels for reportDic, indexed by its n, so n must be 0 to 3 or the lookup throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static string[] dic = new string[] { "Know_Click", "Unknow_Click", "Know_Purchase", "Unknow_Purchase"};
    /// <summary>
    /// Set from outside and read by reportHintPrrWord and reportHintPerLevel, which append it to
    /// their events as the current word length.
    /// </summary>
    public static int levelWordlength = 0;
    /// <summary>
    /// One-shot switch for the buytype setter: while it is true, the next assignment is dropped and
    /// the switch is cleared.
    /// </summary>
    public static bool _buy = false;
    /// <summary>
    /// Last value the buytype setter accepted; reportBuytype writes it into the PurchaseButton
    /// event.
    /// </summary>
    public static string _buytype;
    /// <summary>
    /// Indexed by the int stored under "dailytype4_7", so that value must be 0 or 1.
    /// </summary>
    private static string[] dailytype = new string[] { "7Days", "Slot" };
    /// <summary>
    /// Indexed by the stored "wordtest5_1" group and by reportWordPlayerTest's n, so valid indexes
    /// are 0 to 2.
    /// </summary>
    public static string[] Wordtestarr =new string[]{"S","B","M"};
    /// <summary>
    /// Indexed by ReportHintUse4_7's n, so valid values are 0 to 2.
    /// </summary>
    private static string[] hinttype = new string[] { "Hint", "LetterHint", "HintFrequency" };
    /// <summary>
    /// ReportQuestGet indexes this array with the Quest enum cast to int, so the entry order must
    /// follow the enum order. Index 0 is also the entry ReportWeekendFiish uses.
    /// </summary>
    private static string[] taststr = new string[] { "Quest_Weekend", "Quest_LevelReach", "Quest_TreeBox", "Quest_CoinsSpent", "Quest_CatchFrog", "Quest_Letter_Frequency", "Quest_DailyChallenge" };
    /// <summary>
    /// Indexed by the int stored under "fulladsstarttype5_0" and by ReportAdsStartPlayer's n, so
    /// those values must be 0 to 3.
    /// </summary>
    private static string[] Adsstr = new string[] { "11-2", "11-3", "21-2", "21-3" };
   

    #region 购买次数分布 5.0
    /// <summary>
    /// 购买次数分布
    /// </summary>
    private static void reportBuyDays()
    {
        // The counter is incremented before the version check, so it keeps counting even when the
        // method returns early. num keeps the count from before this purchase, so a player's first
        // purchase sees 0.
        int num = PlayerPrefs.GetInt("purchase_num");
        PlayerPrefs.SetInt("purchase_num", num + 1);
        // Compares with a 0.01 margin instead of exact float equality. A stored 3.5 gives -0.1 and
        // returns, while a stored 3.6 gives about 0 and continues.
        if (PlayerPrefs.GetFloat("lbanben") - 3.6f < -0.01f)
        {
            return;
        }
        // Caps only the reported value, not the stored counter, so reported buckets run from 1 to
        // 20. For example, the 25th purchase has num 24, is capped to 19 and is reported as 20.
        num = num >19 ? 19 : num; ;
        DesignEvent("Multiple Purchase-Distribution:" + (num + 1));

        // Uses the same 0.01 margin, so this branch runs when "lbanben" is at least about 3.89.
        if (PlayerPrefs.GetFloat("lbanben") - 3.9f > -0.01f)
        {
            // GetString returns an empty string when the key is missing. The first purchase at
            // this version therefore saves the current language, and later purchases keep
            // reporting that first language even after the player switches.
            string languages = PlayerPrefs.GetString("purchase_langue_3.9");
            if (languages == string.Empty)
            {
                languages = ShareClass.Getlanguage;
                PlayerPrefs.SetString("purchase_langue_3.9", languages);
            }
            DesignEvent("Purchase Times Distribution_languages:" + languages+":"+ (num + 1));
           
        }
        ///新增 购买天数
        DesignEvent(string.Format("purchase days:{0}",chelue.dayanz()));
        ///新增 购买进度  入口数目
        if (ShareClass.languageNow == 0 && num <= 2)
        {
            /// 数目 小于3 用过这个功能时 
            string[] CAlist = new string[] { "First", "Second", "Third" };
            string dayDesignEvent = string.Format("{0} purchase days-EN since-3.6:{1}", CAlist[num], chelue.dayanz());
            DesignEvent(dayDesignEvent);
            ///和当前的关卡
            dayDesignEvent = string.Format("{0} purchase levels-EN since-3.6:{1}", CAlist[num], PlayerPrefs.GetInt(ShareClass.FINISHNUM));
            DesignEvent(dayDesignEvent);
        }
    }
    #endregion

    #region 关卡
    /// <summary>
    /// 升级新关卡
    /// </summary>
    public static void reportLevelcomplete(){
        // guan is zero-based, so levelup is the one-based level just completed: guan 0 gives level
        // 1.
        int levelup = ShareClass.guan + 1;
        string levelEvent = ShareClass.Getlanguage + ":" + levelup;
        // Completing the first level (guan 0) also reports the player's language.
        if(ShareClass.guan==0){
            reportPlayerLanguage(ShareClass.languageNow);
        }
        // Only language 0 gets the detailed level events below. Every other language gets just the
        // "language:level" event in the else branch.
        if(ShareClass.languageNow==0){
            // Passes the one-based level, so the timing checks inside see 20, 50, 100 and so on.
            reportLevelTimeTaken(ShareClass.guan+1);
            // Splits levels at 1000: level 1000 is labelled English1_1000 and level 1001
            // English1001_2000. Levels past 2000 keep the second label.
            DesignEvent(string.Format("Levels_English:{0}:{1}",(levelup <= 1000) ? "English1_1000" : "English1001_2000" , levelup));
            reportHardLevelPlay4_6();
            
            //5.0 Hint价格 自然过关人数 
            if (PlayerPrefs.HasKey("hintpirce5_0"))
            {
                int ispirce0 = PlayerPrefs.GetInt("hintpirce5_0");
                int hintpircenumber = PlayerPrefs.GetInt("hintpircenumber5_0");
                string eventStr = string.Format("zTest_V5.0_{0}_Hint_Levels:{1}:{2}", hintpircenumber ,ispirce0, levelup );

                DesignEvent(eventStr);
            }
            // Ad-start and ad-count experiment events are limited to levels 1 to 300.
            if (PlayerPrefs.HasKey("fulladsstarttype5_0")&& levelup < 301) {
                int isfullStart = PlayerPrefs.GetInt("fulladsstarttype5_0");
                string eventStr = string.Format("zTest_V5.0_FADStartLevel_Levels:{0}:{1}", Adsstr[isfullStart], levelup);
                DesignEvent(eventStr);
            }
            if (PlayerPrefs.HasKey("fulladsnumber5_0") && levelup < 301)
            {
                int isfull = PlayerPrefs.GetInt("fulladsnumber5_0");                
                // The stored int holds two values: its tens part goes into the event name and its
                // units digit into the first field. For example, 23 gives "FAD_2_Levels:3:level".
                string eventStr = string.Format("zTest_V5.0_FAD_{0}_Levels:{1}:{2}", (isfull / 10) , isfull%10, levelup);
                DesignEvent(eventStr);
            }
            if (PlayerPrefs.HasKey("videonumber5_0"))
            {
                int isvideotest = PlayerPrefs.GetInt("videonumber5_0");
                // Same tens and units split as the ad-count test, applied to the video group.
                string eventStr = string.Format("zTest_V5.0_Video_{0}_Levels:{1}:{2}", (isvideotest / 10), isvideotest%10, levelup);
                DesignEvent(eventStr);
            }
        }
        else
        {
            DesignEvent(levelEvent);
        }
        // At guan 50, the wheel-use count is copied to "luckuse50_4_7". The guan 100 branch then
        // runs only for players whose count was still 0 at 50.
        if(PlayerPrefs.GetInt("testluckwheel4_7")==1){
            int uselevel = ShareClass.guan ;
            if (uselevel == 50)
            {
                int islook = PlayerPrefs.GetInt("luckspainuse4_7");
                PlayerPrefs.SetInt("luckuse50_4_7",islook);
                levelEvent = string.Format("zTest-V4.7-CA-UK-LuckyWheel:{0}",islook <= 0 ? "Not-50"	: "Used-50");
            }else if(uselevel == 100 && PlayerPrefs.GetInt("luckuse50_4_7")==0){
                int islook = PlayerPrefs.GetInt("luckspainuse4_7");
                levelEvent = string.Format("zTest-V4.7-CA-UK-LuckyWheel:Not-50:{0}",islook <= 0 ? "Not-100" : "Used-100");
            }
        }
        // Daily-challenge comparison runs only when ShareClass.DailyGame is set and the stored
        // version is above 4.6.
        if(ShareClass.DailyGame && PlayerPrefs.GetFloat("lbanben")> 4.6f ){
            if (levelup == 50)
            {
                int ispayer = 0;
                // A player counts as having played the daily challenge when the DAILYLEVEL key
                // exists. Setting DAILYCHALLENGE50 here stops the level-100 branch from reporting
                // the same player again.
                if (PlayerPrefs.HasKey(ShareClass.DAILYLEVEL))
                {
                    ispayer = 1;
                    PlayerPrefs.SetInt(ShareClass.DAILYCHALLENGE50,1);
                }
                levelEvent = string.Format("DC-PlayVSnot:{0}",ispayer <= 0 ? "Not-50"	: "Play");
                DesignEvent(levelEvent);
            }
            else if (levelup == 100 && !PlayerPrefs.HasKey(ShareClass.DAILYCHALLENGE50))
            {
                int ispayer = 0;
                if (PlayerPrefs.HasKey(ShareClass.DAILYLEVEL))
                {
                    ispayer = 1;
                    PlayerPrefs.SetInt(ShareClass.DAILYCHALLENGE50,1);
                }
                levelEvent = string.Format("DC-PlayVSnot:Not-50:{0}",ispayer <= 0 ? "Not-100" : "Play");
                DesignEvent(levelEvent);
            }
        }
    }
    #endregion
    #region 购买进入点
    /// <summary>
    /// 购买进入点
    /// </summary>
    /// <param name="id">Identifier.</param>
    public static void reportPurchaseSpace(int id)
    {
        // Runs first, so the PurchaseButton event is sent before any price event for this
        // purchase.
        reportBuytype(1);
        // Increments "purchase_num". Any later code reading that counter sees it after this
        // purchase.
        reportBuyDays();
        reportPurchaseLevel();
        reportPurchaseLanguageNum();

        // id indexes this table directly, so it must be 0 to 18. The same order is repeated in
        // reportTwoBuyDistance and in the coins tables of Report52VS43Purchase and
        // ReportV52USPurchase, so all four must change together.
        string[] priceArr = new string[] { "0.99", "2.99", "4.99", "9.99", "19.99", "49.99", "79.99", "99.99", "0.99", "1.99", "2.99", "4.99", "9.99", "19.99", "49.99","1.99","1.99","0.99","1.99"};
        string devname = "Store";
        // Ids 0 to 7 are labelled Store and ids 8 and up Special. For example, id 9 gives
        // "Purchase:Special:1.99".
        if (id >7)
        {
            devname = "Special";
        }
        string mstr = "Purchase:" + devname + ":" + priceArr[id];
        // Each experiment helper checks its own group key and returns early for players outside
        // that test. Calling all four unconditionally is therefore harmless.
        ReportItemPricePurchase(devname,priceArr[id]);
        ReportSpecialOfferPurchase(devname,priceArr[id]);
        Report52VS43Purchase(devname,priceArr[id], id);
        ReportV52USPurchase(devname,priceArr[id], id);
        DesignEvent(mstr);

        // Uses the pack stored under "hsales", not this call's id, to label the purchase-interval
        // events.
        reportTwoBuyDistance();

        mstr = "Purchase Distribution_Languages:" + ShareClass.Getlanguage + ":" + devname + ":" + priceArr[id];
        mstr = "Purchase_Days:" + chelue.dayanz() + ":" + devname + ":" + priceArr[id];
        DesignEvent(mstr);
        // Radtype 2 selects "Purchase" in reportRemoveAds' label table, so that method is only
        // called here when the ad removal came through a purchase.
        if (ShareClass.Radtype == 2)
        {
            reportRemoveAds();
        }
        if (PlayerPrefs.HasKey("dailytype4_7"))
        {
            int type = PlayerPrefs.GetInt("dailytype4_7");
            string DailyGamestr = dailytype[type];
            mstr = string.Format("zTest-V4.7-AU-GB-PH-7DaysSignin-Purchase:{0}:{1}:{2}", DailyGamestr, devname,priceArr[id]);
        }
        if (PlayerPrefs.HasKey("hardlevelslect4.6"))
        {
            int type = PlayerPrefs.GetInt("hardlevelslect4.6");            
            // Hard-level group 0 is reported as Easy and any other value as Hard.
            mstr = string.Format("zTest-V4.6-CA-AU-GB-HardLevels-Purchase:{0}:{1}:{2}", type == 0 ? "Easy" : "Hard", devname, priceArr[id]);
            DesignEvent(mstr);
        }
        if (PlayerPrefs.HasKey("wordtest5_1"))
        {
            int wordid = PlayerPrefs.GetInt("wordtest5_1");
            mstr = string.Format("zTest_V5.1_Words_Purchase:{0}:{1}:{2}", Wordtestarr[wordid], devname, priceArr[id]);
            DesignEvent(mstr);
            // "buynums4_4" is maintained outside this method. For this event it is capped at 50.
            int purchases = PlayerPrefs.GetInt("buynums4_4");
            if (purchases > 50)
            {
                purchases = 50;
            }
            mstr = string.Format("zTest_V5.1_Words_PurchaseFrequency:{0}:{1}", Wordtestarr[wordid],  purchases);
            DesignEvent(mstr);
        }
        if (PlayerPrefs.HasKey("testluckwheel4_7"))
        {
            int type = PlayerPrefs.GetInt("testluckwheel4_7");
            mstr = string.Format("zTest-V4.7-CA-UK-Purchase:{0}:{1}:{2}",  type == 0 ? "NoWheel":"LuckyWheel", devname, priceArr[id]);
        }
        // Id 18, the last price entry, also sends its own event.
        if(id == 18){
            DesignEvent("Purchase_BigSpecial");
        }

        if (PlayerPrefs.HasKey("hintpirce5_0"))
        {
            int ispirce0 = PlayerPrefs.GetInt("hintpirce5_0");
            int hintpircenumber = PlayerPrefs.GetInt("hintpircenumber5_0");
            mstr = string.Format("zTest_V5.0_{0}_Hint_PurchasePrice:{1}:{2}:{3}",hintpircenumber, ispirce0,devname, priceArr[id]);
            DesignEvent(mstr);
            // Unlike the word-test frequency above, this purchase count is reported without a cap.
            int purchases = PlayerPrefs.GetInt("buynums4_4");
            mstr = string.Format("zTest_V5.0_{0}_Hint_PurchaseFrequency:{1}:{2}", hintpircenumber, ispirce0, purchases);
            DesignEvent(mstr);
        }
        if (PlayerPrefs.HasKey("fulladsstarttype5_0"))
        {
            int isfullStart = PlayerPrefs.GetInt("fulladsstarttype5_0");
            int purchases = PlayerPrefs.GetInt("buynums4_4");
            mstr = string.Format("zTest_V5.0_FADStartLevel_PurchasePrice:{0}:{1}:{2}", Adsstr[isfullStart], devname, priceArr[id]);
            DesignEvent(mstr);
            mstr = string.Format("zTest_V5.0_FADStartLevel_PurchaseFrequency:{0}:{1}", Adsstr[isfullStart], purchases);
            DesignEvent(mstr);
        }
        if (PlayerPrefs.HasKey("fulladsnumber5_0"))
        {
            int isfull = PlayerPrefs.GetInt("fulladsnumber5_0");
            mstr = string.Format("zTest_V5.0_FAD_{0}_PurchasePrice:{1}:{2}:{3}", isfull / 10, isfull % 10, devname, priceArr[id]);
            DesignEvent(mstr);
            int purchases  = PlayerPrefs.GetInt("buynums4_4");
            mstr = string.Format("zTest_V5.0_FAD_{0}_PurchaseFrequency:{1}:{2}", isfull / 10, isfull % 10, purchases);
            DesignEvent(mstr);
        }
        if (PlayerPrefs.HasKey("videonumber5_0"))
        {
            int isvideotest = PlayerPrefs.GetInt("videonumber5_0");
            mstr = string.Format("zTest_V5.0_Video_{0}_PurchasePrice:{1}:{2}:{3}", isvideotest / 10, isvideotest % 10, devname, priceArr[id]);
            DesignEvent(mstr);
            int purchases = PlayerPrefs.GetInt("buynums4_4");
            mstr = string.Format("zTest_V5.0_Video_{0}_PurchaseFrequency:{1}:{2}", isvideotest / 10, isvideotest % 10, purchases);
            DesignEvent(mstr);
        }
    }
    private static void reportPurchaseLevel()
    {
        // Only language 0 reports purchase levels. Other languages return before any event is
        // sent.
        if(ShareClass.languageNow!=0){
            return;
        }
        // FINISHNUM counts finished levels, so +1 gives the level the player is on when buying.
        string curlevel = (PlayerPrefs.GetInt(ShareClass.FINISHNUM) + 1).ToString();
        {
            string mstr = "Purchase-Level:EN-NEW:" + curlevel;
            DesignEvent(mstr);
            //5.0 Hint Purchase
            if (PlayerPrefs.HasKey("hintpircenumber5_0"))
            {
                int hintpircenumber = PlayerPrefs.GetInt("hintpircenumber5_0");
                int ispirce0 = PlayerPrefs.GetInt("hintpirce5_0");
                mstr = string.Format("zTest_V5.0_{0}_Hint_PurchaseLevels:{1}:{2}",hintpircenumber, ispirce0, curlevel);
                DesignEvent(mstr);
            }
            if (PlayerPrefs.HasKey("fulladsstarttype5_0"))
            {
                int isfullStart = PlayerPrefs.GetInt("fulladsstarttype5_0");
                mstr = string.Format("zTest_V5.0_FADStartLevel_PurchaseLevels:{0}:{1}", Adsstr[isfullStart], curlevel);
                DesignEvent(mstr);
            }
            if (PlayerPrefs.HasKey("fulladsnumber5_0"))
            {
                int isfull = PlayerPrefs.GetInt("fulladsnumber5_0");
                // Same tens and units split of "fulladsnumber5_0" as in reportLevelcomplete, so
                // the group labels match across events.
                mstr = string.Format("zTest_V5.0_FAD_{0}_PurchaseLevels:{1}:{2}", (isfull / 10) , isfull%10, curlevel);
                DesignEvent(mstr);
            }
            if (PlayerPrefs.HasKey("videonumber5_0"))
            {
                int isvideotest = PlayerPrefs.GetInt("videonumber5_0");
                mstr = string.Format("zTest_V5.0_Video_{0}_PurchaseLevels:{1}:{2}", (isvideotest / 10), isvideotest%10, curlevel);
                DesignEvent(mstr);
            }
        }
    }
    #endregion

    /// <summary>
    /// 每个关卡的用户的第几天是多少
    /// </summary>
    public static void reportLevelNumDay(){
        // Only chelue.dayanz() values 1 to 3 are reported, and dayanz - 1 then selects one of the
        // three CAlist labels.
        int  dayanz = chelue.dayanz();
        if (dayanz <= 0 || dayanz>3)
        {
            return;
        }
        string[] CAlist = new string[] { "First day-EN-NEW Win Levels:", "Second day-EN-NEW Win Levels:", "Third day-EN-NEW Win Levels:" };
       
        // Reads the finish count stored under the first FinishnumArr key, not
        // ShareClass.FINISHNUM.
        int curfinish = PlayerPrefs.GetInt(ShareClass.FinishnumArr[0]);
        if(curfinish>0){
            // Groups finish counts in blocks of five and reports the middle of each block. Counts
            // 1 to 5 give 3, and a count of 7 gives (6/5)*5+3 = 8.
            int nowlevelnum = ((curfinish-1) / 5) * 5 + 3;
            string str = CAlist[dayanz - 1] + nowlevelnum;
            DesignEvent(str);
        }      
    }


    /// <summary>
    /// 报每个关卡的提示
    /// </summary>
    public static void reportLevelHint(){
        //HINT 使用 每关提示
        if (ShareClass.languageNow == 0){
            // "hintusertotal4_4" is a lifetime hint count for language 0. reportHintDiscount later
            // takes daily differences of it.
            int hintnum = PlayerPrefs.GetInt("hintusertotal4_4");
            hintnum++;
            PlayerPrefs.SetInt("hintusertotal4_4",hintnum);
            string str = "HINT-USE:EN:" + (ShareClass.guan+1);
            DesignEvent(str);

            //6 提示统计
            if (PlayerPrefs.GetFloat("lbanben") > 4.2f)
            {
                // "hinttotal4_3" is a second counter that only grows while the stored version is
                // above 4.2. It is saved before ReportHintPrice5_0 reads it, so the first counted
                // hint reports 1.
                hintnum = PlayerPrefs.GetInt("hinttotal4_3");
                hintnum++;
                PlayerPrefs.SetInt("hinttotal4_3", hintnum);
                ReportHintPrice5_0();

                // The total is reported only when the hint is used at one of these five guan
                // values.
                if (ShareClass.guan == 300 || ShareClass.guan == 500 || ShareClass.guan == 800 || ShareClass.guan == 1000 || ShareClass.guan == 1395)
                {
                    // Coarsens the total: below 1000 to multiples of 50, below 3000 to multiples
                    // of 100, otherwise to multiples of 1000. For example, 437 gives 400, 1234
                    // gives 1200 and 4567 gives 4000.
                    if (hintnum < 1000)
                    {
                        hintnum = hintnum / 50 * 50;
                    }
                    else if (hintnum < 3000)
                    {
                        hintnum = hintnum / 100 * 100;
                    }
                    else
                    {
                        hintnum = hintnum / 1000 * 1000;
                    }
                    str = string.Format("HintUseTotal:{0}Levels:{1}", ShareClass.guan ,hintnum);
                    DesignEvent(str);
                }
            }
        }
        // Runs for every language, unlike the block above.
        if (PlayerPrefs.HasKey("testluckwheel4_7"))// 证明开启 实验
        {
            // 每关使用提示
            int curlevel = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
            // Hints are counted only after 30 finished levels, and the count stops at 100 so the
            // stored value never goes above 100.
            if (curlevel > 30)
            {
                int hintstr = PlayerPrefs.GetInt("luckhint4_7");
                hintstr++;
                hintstr = hintstr <= 100 ? hintstr : 100;
                PlayerPrefs.SetInt("luckhint4_7", hintstr);
            }
        }
    }
    /// <summary>
    /// Hint价格统计次数
    /// </summary>
    private static void ReportHintPrice5_0()
    {
        // The "hintpircenumber5_0" key marks the hint-price experiment. Without it this method
        // does nothing.
        if (PlayerPrefs.HasKey("hintpircenumber5_0"))// 证明开启 实验
        {
            int attempt = PlayerPrefs.GetInt("hinttotal4_3");

            int hintpircenumber = PlayerPrefs.GetInt("hintpircenumber5_0");
            int ispirce = PlayerPrefs.GetInt("hintpirce5_0");

            // Reports the running hint total capped at 100, so heavy users all fall into bucket
            // 100.
            string  str =string.Format("zTest_V5.0_{0}_Hint_UseFrequency:{1}:{2}", hintpircenumber,  ispirce,attempt <= 100 ? attempt : 100);
                DesignEvent(str);
            // The level event is limited to guan below 200, which means levels 1 to 200.
            if(ShareClass.guan<200){
                str =string.Format("zTest_V5.0_{0}_Hint_UseLevels:{1}:{2}", hintpircenumber, ispirce, ShareClass.guan + 1);
                DesignEvent(str);
            }
        }
    }
    /// <summary>
    /// 关卡 收集 bonus 
    /// </summary>
    /// <param name="word">Word.</param>
    public static void reportLevelBonus(string word){
        if (ShareClass.languageNow == 0)
        {
            // Sends two events per bonus word: one keyed by level and one keyed by the word
            // itself.
            string str = "Bonus-Found:EN:" + (ShareClass.guan + 1);
            DesignEvent(str);
            str = "Bonus-Found:EN:" + word;
            DesignEvent(str);
        }
    }
    /// <summary>
    /// 打开游戏的时间
    /// </summary>
    public static void reportTimeOpen(){
        // Uses the device's local hour, 0 to 23.
        string str = "Time-Open:" + System.DateTime.Now.Hour;
        DesignEvent(str);
    }
    /// <summary>
    /// 玩家的游戏语言
    /// </summary>
    /// <param name="n">N.</param>
    public static void reportPlayerLanguage(int n){
        // n indexes ShareClass.languestr directly, so it must be a valid index there.
        string str = "Player-Language:" + ShareClass.languestr[n];
        DesignEvent(str);
    }
    /// <summary>
    /// 付费点的语言普查
    /// </summary>
    private static void reportPurchaseLanguageNum(){
        string str = "Purchase-Language:" + ShareClass.Getlanguage;
        DesignEvent(str);
    }
    /// <summary>
    /// 广告购买failed 后续分析  gd 平台的反馈
    /// </summary>
    /// <param name="err">Error.</param>
    public static void reportPurchaseADerror(string err){
        // The error text is appended unchanged, so each distinct message becomes its own event
        // value.
        string str = "Purchase_AD_error:"+err;
        DesignEvent(str);
    }
    /// <summary>
    /// 释义
    /// </summary>
    /// <param name="n">N.</param>
    public static void reportDic(int n){
        string str = "Meanings:"+dic[n];
        DesignEvent(str);
    }
    /// <summary>
    /// Reports the video.
    /// </summary>
    /// <param name="type">Type.</param>
    public static void reportVideo(int type)
    {
        // ShareClass.videoposion indexes this table when the event is formatted below, so it must
        // be 0 to 2.
        string[] Last_WatchVideoType = { "Chapter Video", "Store Video", "Video Icon" };
        string videoStr = null;
        if (type == 0)
        {
            videoStr = "Video_Click";
        }
        else if (type == 1)
        {
            videoStr = "Video_Watch";
        }
        else 
        {
            videoStr = "Video_Skip";
        }
        string str = string.Format("{0}:{1}", videoStr,  Last_WatchVideoType[ShareClass.videoposion]);
        DesignEvent(str);
        // The four experiment helpers receive the raw type before the counters below are updated.
        // Each one returns on its own when its group key is absent.
        ReportItemPriceJiliAd(type);
        ReportSpecialOfferJiliAd(type);
        Report52VS43JiliAd(type);
        ReportV52USJiliAd(type);
        // Each outcome keeps its own lifetime counter: type 2 updates the skip counter, type 1 the
        // watch counter, and everything else the click counter.
        int count = 0;
        if (type== 2)
        {
            count = PlayerPrefs.GetInt("videoadsskip5_0");
            count++;
            PlayerPrefs.SetInt("videoadsskip5_0", count);
        }
        else if(type== 1){
            count = PlayerPrefs.GetInt("videoadsWATCH5_0");
            count++;
            PlayerPrefs.SetInt("videoadsWATCH5_0", count);
        }
        else
        {
            count = PlayerPrefs.GetInt("videoadsclick5_0");
            count++;
            PlayerPrefs.SetInt("videoadsclick5_0", count);
        }
        // The cap applies only to the reported value. The stored counter keeps growing.
        if (count > 100)
        {
            count = 100;
        }
        // The hint-price experiment counts only completed watches (type 1).
        if (type == 1 && PlayerPrefs.HasKey("hintpircenumber5_0"))
        {
            int ispirce = PlayerPrefs.GetInt("hintpirce5_0");
            int hintpircenumber = PlayerPrefs.GetInt("hintpircenumber5_0");
            str = string.Format("zTest_V5.0_{0}_Hint_Videos:{1}:{2}", hintpircenumber,  ispirce,  count);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("fulladsstarttype5_0"))
        {
            int isfullStart = PlayerPrefs.GetInt("fulladsstarttype5_0");
            str = string.Format("zTest_V5.0_FADStartLevel_Videos:{0}:{1}:{2}", Adsstr[isfullStart],videoStr, count);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("fulladsnumber5_0"))
        {
            int isfull = PlayerPrefs.GetInt("fulladsnumber5_0");
            str = string.Format("zTest_V5.0_FAD_{0}_Videos:{1}:{2}:{3}", isfull/10 , isfull%10, videoStr, count);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("videonumber5_0"))
        {
            int isvideotest = PlayerPrefs.GetInt("videonumber5_0");
            str = string.Format("zTest_V5.0_Video_{0}_Videos:{1}:{2}:{3}", isvideotest/10 , isvideotest%10, videoStr, count);
            DesignEvent(str);
            if (type == 1)
            {

                // Daily watch counter for the video experiment. ReportVideoDaily reports it and
                // resets it to 0.
                int watchdaily = PlayerPrefs.GetInt("videoadswatchdaily5_0");
                watchdaily++;
                PlayerPrefs.SetInt("videoadswatchdaily5_0", watchdaily);
            }
            
        }
        if (PlayerPrefs.HasKey("wordtest5_1"))
        {
            int wordid = PlayerPrefs.GetInt("wordtest5_1");
            str = string.Format("zTest_V5.1_Words_Video:{0}:{1}", videoStr, Wordtestarr[wordid]);
            DesignEvent(str);
        }
    }
    /// <summary>
    /// FullScreen 插页广告次数统计
    /// </summary>
    /// <param name="type">Type.</param>
    public static void reportFullscreenAds(int type){
        // Passes 0 to the four experiment helpers to mean shown; reportFullscreenAdsSkip passes 1.
        ReportItemPriceFullScreenAd(0);
        ReportSpecialOfferFullScreenAd(0);
        Report52VS43FullScreenAd(0);
        ReportV52USFullScreen(0);
        DesignEvent("Full_screen_ADS");
        // Lifetime full-screen count, stored without a cap and reported by the hint, start-level
        // and video experiments below.
        int count = PlayerPrefs.GetInt("fullscreenads5_0");
        count++;
        PlayerPrefs.SetInt("fullscreenads5_0", count);
        if (PlayerPrefs.HasKey("hintpircenumber5_0"))
        {
            //拿取提示价格 和 提示次数 
            int hintpircenumber = PlayerPrefs.GetInt("hintpircenumber5_0");
            int ispirce = PlayerPrefs.GetInt("hintpirce5_0");
            string str = string.Format("zTest_V5.0_{0}_Hint_FullScreenADS:{1}:{2}", hintpircenumber,  ispirce,  count);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("fulladsstarttype5_0"))
        {
            int isfullStart = PlayerPrefs.GetInt("fulladsstarttype5_0");
            string str = string.Format("zTest_V5.0_FADStartLevel_FullScreenADS:{0}:{1}", Adsstr[isfullStart],  count);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("fulladsnumber5_0"))
        {
            int isfull = PlayerPrefs.GetInt("fulladsnumber5_0");
            // This experiment reports where the ad appeared instead of a count: type 2 is labelled
            // Level and any other type Other.
            string str = string.Format("zTest_V5.0_FAD_{0}_FullScreenADS:{1}:{2}", isfull/10 , isfull%10,type == 2 ? "Level" : "Other");
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("videonumber5_0"))
        {
            int isvideotest = PlayerPrefs.GetInt("videonumber5_0");
            string str = string.Format("zTest_V5.0_Video_{0}_FullScreenADS:{1}:{2}", isvideotest/10 , isvideotest%10, count);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("wordtest5_1"))
        {
            int wordid = PlayerPrefs.GetInt("wordtest5_1");
            string str = string.Format("zTest_V5.1_Words_FullScreenAds:Watch:{0}" , Wordtestarr[wordid]);
            DesignEvent(str);
        }
    }
    /// <summary>
    /// FullScreen 插页广告跳过次数统计
    /// </summary>
    /// <param name="type">Type.</param>
    public static void reportFullscreenAdsSkip(int type)
    {
        // Skips are not counted in PlayerPrefs. Each experiment only gets a Skip event.
        DesignEvent("FullScreen_Skip");
        ReportItemPriceFullScreenAd(1);
        ReportSpecialOfferFullScreenAd(1);
        Report52VS43FullScreenAd(1);
        ReportV52USFullScreen(1);
        if (PlayerPrefs.HasKey("hintpircenumber5_0"))
        {
            //拿取提示价格 和 提示次数 
            int hintpircenumber = PlayerPrefs.GetInt("hintpircenumber5_0");
            int ispirce = PlayerPrefs.GetInt("hintpirce5_0");
            string str = string.Format("zTest_V5.0_{0}_Hint_FullScreenADS:{1}:Skip", hintpircenumber,  ispirce);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("fulladsstarttype5_0"))
        {
            int isfullStart = PlayerPrefs.GetInt("fulladsstarttype5_0");
            string str = string.Format("zTest_V5.0_FADStartLevel_FullScreenADS:{0}:Skip", Adsstr[isfullStart]);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("fulladsnumber5_0"))
        {
            int isfull = PlayerPrefs.GetInt("fulladsnumber5_0");
            string str = string.Format("zTest_V5.0_FAD_{0}_FullScreenADS:{1}:{2}:Skip", isfull/10 , isfull%10, type == 2 ? "Level" : "Other");
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("videonumber5_0"))
        {
            int isvideotest = PlayerPrefs.GetInt("videonumber5_0");
            string str = string.Format("zTest_V5.0_Video_{0}_FullScreenADS:{1}:Skip", isvideotest/10 , isvideotest%10);
            DesignEvent(str);
        }
        if (PlayerPrefs.HasKey("wordtest5_1"))
        {
            int wordid = PlayerPrefs.GetInt("wordtest5_1");
            string str = string.Format("zTest_V5.1_Words_FullScreenAds:Skip:{0}", Wordtestarr[wordid]);
            DesignEvent(str);
        }
    }
    /// <summary>
    /// 移除统计
    /// </summary>
    public static void reportRemoveAds(){
        // ShareClass.Radtype indexes this table, so it must be 0 to 2.
        string[] Remove_AdsType = { "Pop-up", "Click_GO", "Purchase" };
        string str = null;
        str = string.Format("Remove_ads:{0}:",Remove_AdsType[ShareClass.Radtype]);
        // The "Total" event is sent first, using the same prefix, which ends in a colon.
        DesignEvent(str + "Total");
        // Values above 10 are reported as a level and values up to 10 as a day. For example, 25
        // gives "Level-25" and 3 gives "day-3".
        if (ShareClass.adday_level > 10)
        {
            str = string.Format("{0}Level-{1}", str,ShareClass.adday_level);
        }
        else
        {
            str = string.Format("{0}day-{1}", str,ShareClass.adday_level);
        }
        DesignEvent(str);
    }
    /// <summary>
    /// 评论
    /// </summary>
    /// <param name="t">T.</param>
    public static void reportRate(string t){
        // Both the day and the finished-level count are shifted by one before reporting.
        string str = "Rate_Reviews:Days:"+(chelue.dayanz() + 1);
        DesignEvent(str);
        str = "Rate_Reviews:Levels:"+(PlayerPrefs.GetInt(ShareClass.FINISHNUM) + 1);
        DesignEvent(str);
        str = "Rate_Reviews:InvitingText:"+t;
        DesignEvent(str);
    }
    /// <summary>
    /// 版本的语言统计 
    /// </summary>
    /// <param name="flag">flag </param>
    public static void reportPurchasedorNotForbanben(bool flag,string language){
        string str = flag ? "Purchased" : "Not";
        // The stored version float is concatenated with its default text form, so the label
        // depends on how that float formats.
        str = "Purchase VS Not_languages:" + PlayerPrefs.GetFloat("lbanben") + ":" + language + ":" + str;
        DesignEvent(str);
    }
    /// <summary>
    /// 钱币的持有量 日长留存
    /// </summary>
    public static void reportCoinHaveFordr(){
        ///分布
        int dayanz = chelue.dayanz();
        // Day 0 is never reported, and on day 0 the coin-tier tracking below is skipped as well.
        if (dayanz == 0)
        {
            return;
        }
        int coinNum = PlayerPrefs.GetInt("Totalcoin");
        // Buckets the balance: below 50 gives 0, 50–119 gives 50, 120–499 gives 120, 500–2999
        // gives 500, and 3000 or more gives 3001. For example, 800 is reported as 500.
        if (coinNum < 50)
        {
            coinNum = 0;
        }
        else if (coinNum < 120)
        {
            coinNum = 50;
        }
        else if (coinNum < 500)
        {
            coinNum = 120;
        }
        else if (coinNum < 3000)
        {
            coinNum = 500;
        }
        else
        {
            coinNum = 3001;
        }
        string str = "CoinsRemainDistribution:"+dayanz+":"+coinNum;
        DesignEvent(str);
        reportCoindaystay();
    }
    /// <summary>
    /// Tracks how many calls in a row the coin balance stays in the same tier. The state is stored
    /// under "coinstay" as "tier:count".
    /// </summary>
    private static void reportCoindaystay(){
        int typo = 0;
        int Coinnum = PlayerPrefs.GetInt("Totalcoin");
        // Tiers: below 120 is 0, above 500 is 2, and 120 to 500 inclusive is 1, so exactly 500 is
        // still tier 1.
        if (Coinnum < 120)
        {
            typo = 0;
        }
        else if (Coinnum > 500)
        {
            typo = 2;
        }
        else {
            typo = 1;
        }
        // The first call only seeds the state with count 1 and sends nothing.
        if(!PlayerPrefs.HasKey("coinstay")){
            PlayerPrefs.SetString("coinstay",typo+":"+1);
            return;
        }
        string[] CAlist = new string[] { "Less than 120coins:", "Between 120 and 500coins:", "More than 500coins:" };
        string stay = PlayerPrefs.GetString("coinstay");
        string[] cafstr = stay.Split(':');
        // int.Parse throws if the stored text is not two integers separated by ':', so nothing
        // else should write this key in another format.
        int num = int.Parse(cafstr[1]);
        int oldtype = int.Parse(cafstr[0]);
        // A tier change restarts the streak at 1 without reporting.
        if(oldtype!=typo){
            num = 1;
        }else{
            num = num + 1;
            // Reports when the count reaches 4, 6, 8 or 10 and sends count - 1. For example,
            // stored "1:3" with tier still 1 becomes count 4, sends "Between 120 and 500coins:3",
            // and stores "1:4".
            switch(num){
            case 4: case 6: case 8: case 10:
                stay = "CoinsRemainLasting_Days:"+CAlist[oldtype]+(num - 1);
                DesignEvent(stay);
                break;
            default:
                break;
            }
        }
        // Always saves the current tier with the new count, whether or not an event was sent.
        PlayerPrefs.SetString("coinstay",string.Format("{0}:{1}",typo,num));
    }
    /// <summary>
    /// 硬币获得 与 消耗 
    /// </summary>
    public static void reportCoinGivenAndPurchase(){
        // The first call only creates the active-day counter at 0. Reports start from the second
        // call.
        if(!PlayerPrefs.HasKey("activeday")){
            PlayerPrefs.SetInt("activeday",0);
            return;
        }
        // activedays is the value from before this call's increment, so the second call reports
        // day 0.
        int activedays = PlayerPrefs.GetInt("activeday");
        PlayerPrefs.SetInt("activeday",activedays+1);
        // Stops after 30 active days, or when the stored "language" preference is not 0. That key
        // is separate from ShareClass.languageNow.
        if (activedays > 30 || PlayerPrefs.GetInt("language") != 0)
        {
            return;
        }
        // Coins given are rounded down to hundreds and coins purchased to multiples of 250. For
        // example, 345 gives 300 and 600 gives 500.
        int benefit = PlayerPrefs.GetInt("coins_given")/100*100;
        string str = string.Format("Coins_Given:{0}:{1}",activedays,benefit);
        DesignEvent(str);
        benefit = PlayerPrefs.GetInt("coins_puchase")/250*250;
        str = string.Format("Coins_Purchase:{0}:{1}",activedays,benefit);
        DesignEvent(str);
        
        int nowdayTime = PlayerPrefs.GetInt("activetime");
        // The day's play time is the difference between "activetime" and the snapshot saved on the
        // previous call. It goes to reportHintDiscount before the snapshot moves forward.
        int timeusetotal = nowdayTime - PlayerPrefs.GetInt("activetimeyesday");
        reportHintDiscount(timeusetotal);
        PlayerPrefs.SetInt("activetimeyesday",nowdayTime);
        // The difference is divided by 60 for the minutes event, and only values under 500 are
        // sent.
        int timeuse  = timeusetotal / 60;
        if(timeuse < 500){
            str = string.Format("DailyPlayTime(min):{0}",timeuse);
            DesignEvent(str);
        }
    }
    /// <summary>
    /// Reports the dic word.
    /// </summary>
    /// <param name="word">Word.</param>
    /// <param name="type">Type.</param>
    public static void reportDicWord(string word,int type,int num){
        string str = "Meanings:WordsDistribution:"+word;
        DesignEvent(str);
        // Eleven ordinal labels; the last, "TenthMore", collects every count of 10 or more after
        // the cap below.
        string[] objstr = new string[]{"First","Second","Third","Forth","Fifth","Sixth","Seventh","Eighth","Ninth","Tenth","TenthMore"};

        string[] wordnum = new string[]{"Meanings_known_Purchase","Meanings_Unknown_Purchase"};
        // "dicpurchs3_9_know" counts known-word lookups. For type 0 the count before this call
        // becomes num, so the first known word is reported as "First".
        int typenum = PlayerPrefs.GetInt("dicpurchs3_9_know");
        if (type == 0)
        {
            num = typenum;
            PlayerPrefs.SetInt("dicpurchs3_9_know",num + 1);
        }
        else {
            // For unknown words, the caller's num is treated as a total and the known count is
            // subtracted. A negative result would fail the objstr lookup.
            num = num - typenum;
        }
        if(num>10){
            num = 10;
        }
        str = string.Format("{0}Times:{1}",wordnum[type],objstr[num]);
        DesignEvent(str);
        // The second event uses coarser labels: counts above 5 become "Sixth and more", while
        // index 5 is already "Sixth".
        if(num>5){
            str = "Sixth and more";
        }else{
            str = objstr[num];
        }
        str = string.Format("{0}Times:{1}:{2}",wordnum[type],str,word);
        DesignEvent(str);
        // type indexes wordnum, so only 0 and 1 are valid.
        str = string.Format("{0}Levels:{1}",wordnum[type],(ShareClass.guan+1));
        DesignEvent(str);
    }
    /// <summary>
    /// 关卡达到
    /// </summary>
    public static void reportLevelReach(){
        // totaltime is divided by 3600 into whole hours, and nothing is reported past 50 hours.
        int totalHour = jiluActivetime.totaltime/3600;
        if(totalHour > 50){ return; }

        // Finished levels are rounded down to tens. For example, 137 gives 130.
        int reachLevel = PlayerPrefs.GetInt(ShareClass.FINISHNUM)/10*10;
        string str = string.Format("LevelReach Per 2H:{0}:{1}",totalHour,reachLevel);
        DesignEvent(str);
    }

    //5.0Core Levels
    private static void reportLevelTimeTaken(int level) {
        // Only levels up to 500 are timed, and events go out at every 50th level and at level 20.
        if (level > 500) { return; }
        if (level % 50 == 0 || level == 20)
        {
            // totaltime/300*5 rounds the total down to 5-unit steps. For example, 1234 gives 4*5 =
            // 20.
            string str = string.Format("Levels-TimeTaken(5min):{0}:{1}",level,  jiluActivetime.totaltime/300*5 );
            DesignEvent(str);
        }
        if (level == 50)
        {
            int time = jiluActivetime.totaltime / 60;
            // The level-50 time, divided by 60, is capped at 300 so slower players share one
            // bucket.
            DesignEvent(string.Format("zTest-V4.6-50LevelReachTime:{0}",time > 300 ? 300 : time));
        }
        
        if (PlayerPrefs.HasKey("hardlevelslect4.6"))
        {
            // The stored value packs a start time times 10 plus a counter digit in the units
            // place. A negative value means tracking is finished.
            int type = PlayerPrefs.GetInt("hardlevelslecttime4_6");
            if (type < 0)
            {
                return;
            }
            // cangao is the counter digit plus one, and type keeps the time part. A value stored
            // as T*10 by reportHardLevelPlay4_6 gives cangao 1 and time T.
            int cangao = (type % 10)+1;
            type = type / 10;
            // Once at least 3600 has passed since the stored time, the current level is reported
            // under hour cangao and the stored time moves to now.
            if (jiluActivetime.totaltime - type >= 3600 )
            {
                DesignEvent(string.Format("zTest-V4.6-CA-AU-GB-HardLevels-LevelReachPerHour:{0}:{1}", cangao , level));
                // The tenth report writes -10, which makes every later call return at the negative
                // check. Earlier reports store the new time with cangao as the digit, and that
                // digit never goes above 9.
                if (cangao == 10)
                {
                    PlayerPrefs.SetInt("hardlevelslecttime4_6", -10);
                }
                else {
                    PlayerPrefs.SetInt("hardlevelslecttime4_6", (jiluActivetime.totaltime*10+cangao) );
                }
                
            }
        }
    }
    /// <summary>
    /// 网络连接的统计
    /// </summary>
    /// <param name="n">N.</param>
    public static void reportInternetConnect(int n){
        string[] internstr = new string[]{"Not Connect","Poor Connect","Well Connect"};
        // n indexes the three labels, so it must be 0 to 2.
        string str = "InternetConnect:"+internstr[n];
        DesignEvent(str);
    }
    /// <summary>
    /// 提示词统计
    /// </summary>
    /// <param name="hint">Hint.</param>
    /// <param name="word">Word.</param>
    /// <param name="wordstr">Wordstr.</param>
    public static void reportHintPrrWord(int hint, int word,string wordstr){
        if (ShareClass.languageNow == 0)
        {
            // Reports hints used against word length, using levelWordlength as set at call time.
            string str = string.Format("Hint_PerWord:{0}Hint:{1}in{2}",hint,word,levelWordlength);
            DesignEvent(str);
            str = string.Format("Hint_Word:{0}", wordstr);
            DesignEvent(str);
        }
    }
    /// <summary>
    /// 关卡的提示次数
    /// </summary>
    /// <param name="num">Number.</param>
    public static void reportHintPerLevel(int num){
        // Zero-hint levels and non-zero languages are skipped.
        if(num == 0){ return; }
        if(ShareClass.languageNow != 0){ return; }
        string str = "hint";
        // Counts of 7 or more are merged into one bucket. For example, 9 hints on a 5-letter word
        // gives "7hintAndMore:5Letter".
        if (num >= 7) {
            num = 7;
            str = "hintAndMore";
        }
        str = string.Format("Hint_PerLevel:{0}{1}:{2}Letter",num,str,levelWordlength);
        DesignEvent(str);
    }
    /// <summary>
    /// 询问朋友使用 的次数
    /// </summary>
    public static void reportAskFriendsTimes(){
        // The stored count is not capped. Only the reported value stops at 10.
        int times = PlayerPrefs.GetInt("askfrendstimes4_6")+1;
        PlayerPrefs.SetInt("askfrendstimes4_6",times);
        if(times > 10){ times = 10; }
        string str = string.Format("AskFriends_Frequency:{0}",times);
        DesignEvent(str);
        str = "AskFriends";
        DesignEvent(str);
    }
    /// <summary>
    /// 回忆 点击
    /// </summary>
    public static void reportFacebookClickTimes(){
        string str = "FACEBOOK_Click";
        DesignEvent(str);
    }
    /// <summary>
    /// 回忆 login 成功
    /// </summary>
    public static void reportFacebookSuccess(){
        string str = "Facebook_success";
        DesignEvent(str);
    }
    /// <summary>
    /// 回忆login 成功账户
    /// </summary>
    public static void reportFacebookaccounts(){
        string str = "Facebook_accounts";
        DesignEvent(str);
    }
    /// <summary>
    /// 数据选择 下载 or 保存
    /// </summary>
    /// <param name="n">N.</param>
    public static void reportFacebookDataChoose(int n){
        // n selects the label and must be 0 to 2.
        string[] str = new string[]{"Download","Submit","close"};
        string strw = string.Format("Facebook_DataChoose:{0}",str[n]);
        DesignEvent(strw);
    }
    /// <summary>
    /// 导弹的统计
    /// </summary>
    /// <param name="n">N.</param>
    /// <param name="key">Key.</param>
    public static void reportLetterHintsPurchase(int n, char key) {
        // Only n is written into the event.
        string hintsstr =string.Format("LetterHints_Purchase:{0}Letter",n);
        DesignEvent(hintsstr);
    }
    //购买的类型 弹窗 ，或者 购买成功类型
    public static string buytype
    {
        // The property is write-only. Assigning it either clears _buy or saves the value and sends
        // the PurchaseButton event right away.
        set
        {
            // When _buy was set, this one assignment is dropped and _buytype keeps its earlier
            // value.
            if (_buy)
            {
                _buy = false;
            }
            else
            {
                _buytype = value;
                reportBuytype(0);
            }
        }
    }
    public static void reportBuytype(int t)
    {
        string[] strin = new string[]{"Popup","PurchaseSuccess"};
        string[] Devetype = new string[] { "StoreIcon", "RemoveStoreIcon" };
        // Sends whatever _buytype holds. If nothing has been accepted yet, it is null and
        // string.Format leaves the value after the colon empty.
        string str = string.Format("PurchaseButton:{0}", _buytype);
        DesignEvent(str);
    }
    /// <summary>
    /// Reports the gamebtn.
    /// </summary>
    /// <param name="str">String.</param>
    public static void reportGamebtn(string str){
        // The button name is appended as given.
        string strw = "ButtonClick-GamePage:" + str;
        DesignEvent(strw);
    }
    /// <summary>
    /// Reports the UFO catch.
    /// </summary>
    public static void reportUFOCatch(int n){
        // n is reported as given.
        string strw = string.Format("UFOCatch_Times:{0}",n);
        DesignEvent(strw);
    }
    private static void reportTwoBuyDistance()
    {
        string[] priceArr = new string[] { "0.99", "2.99", "4.99", "9.99", "19.99", "49.99", "79.99", "99.99", "0.99", "1.99", "2.99", "4.99", "9.99", "19.99", "49.99", "1.99", "1.99", "0.99", "1.99" };
        // "hsales" is read as a one-based pack number, and missing or zero values clamp to index
        // 0. For example, 10 gives index 9 ("1.99"), and values above 19 would overrun the table.
        int packIndex = PlayerPrefs.GetInt("hsales") - 1;
        packIndex = packIndex < 0 ? 0 : packIndex;
        string priceLabel = priceArr[packIndex];
        // Indexes above 6 get an "S" prefix, so index 9 is labelled "S1.99".
        if (packIndex > 6) priceLabel = "S" + priceArr[packIndex];
        // The level interval is reported before the day interval and uses the same price label.
        reportbuyLevelDistance(priceLabel);
        if (PlayerPrefs.HasKey("lastbuyDays4_3"))
        {
            string strTime = PlayerPrefs.GetString("lastbuyDays4_3");
            // The stored text comes from ToShortDateString, which has no time part, so the parsed
            // date is midnight of the last purchase day. Both the write and the parse use the
            // current culture's date format.
            DateTime time = Convert.ToDateTime(strTime);
            TimeSpan span = DateTime.Now - time;
            // Counts from that midnight. A purchase yesterday at 23:00 followed by one today at
            // 01:00 spans about 25 hours, which gives 1 day.
            int days = span.Days;
            // Intervals over 30 days are reported as 30.
            if(days > 30){ days = 30; }
            // A negative span, which happens when the clock moved back, returns before the stored
            // date is updated.
            if (days >= 0)
            {
                string CAFData = string.Format("PurchaseInterval_Days:{0}:{1}", priceLabel, days);
                DesignEvent(CAFData);
            }
            else{ return; }
        }
        // Every non-negative case, including the first purchase, saves today's date for the next
        // interval.
        PlayerPrefs.SetString("lastbuyDays4_3", DateTime.Now.ToShortDateString());
    }
    private static void reportbuyLevelDistance(string str)
    {
        // Other languages return before the stored level is read or written.
        if (ShareClass.languageNow != 0) return;
        
        if (PlayerPrefs.HasKey("lastbuyleves4_3")) {
            int lastLevel = PlayerPrefs.GetInt("lastbuyleves4_3") ;
            int levels = ShareClass.guan - lastLevel;
            ///分布统计，小于200 按5统计。   小于1000 50统计  其他 1000
            if (levels >= 0)
            {
                // Buckets the level gap: under 200 into steps of 5, under 1000 into steps of 50,
                // otherwise 1000. For example, 43 gives 40 and 237 gives 200.
                if (levels < 200) { levels = levels / 5 * 5; }
                else if (levels < 1000) { levels = levels / 50 * 50; }
                else { levels = 1000; }
            }
            else{ return; }
            string CAFData = string.Format("Purchase Interval_Levels:{0}:{1}", str, levels);
            DesignEvent(CAFData);
        }
        // Saves the current guan as the baseline for the next purchase. It is skipped only when
        // the gap was negative.
        PlayerPrefs.SetInt("lastbuyleves4_3", ShareClass.guan);
    }
    /// <summary>
    /// 查词是否使用
    /// </summary>
    public static void reportDicisUse(){
        int dayanz = chelue.dayanz();
        // Versions below 4.2 report nothing, and chelue.dayanz() is already called before this
        // check.
        if(PlayerPrefs.GetFloat("lbanben")<4.2f){ return; }
        int dicistime = PlayerPrefs.GetInt("huacipand4_3");
        // Reports once, after day 3, while the counter is below 100. Writing 200 afterwards puts
        // it above that limit, so later calls skip.
        if(dayanz>3 && dicistime < 100){
            string DesginEventstr = "Not";
            if(dicistime > 0){ DesginEventstr = "Use"; }
            DesignEvent("DefinitionUseOrNot:"+DesginEventstr);
            dicistime = 200;
            PlayerPrefs.SetInt("huacipand4_3", dicistime);
        }
    }
    /// <summary>
    /// 升级大礼包的类型
    /// </summary>
    /// <param name="type">Type.</param>
    public static void reportUsebigbuyType(int type = 0){
        // Type 0 is reported as "Large" and any other value as "Sum".
        string str = "PayUser:" + (type != 0 ? "Sum" : "Large");
        DesignEvent(str);
    }

    public static void reportLuckyWheelDailyOrLevel(int Level = 0)
    {
        string str = "zTest-V4.7-CA-UK-LuckyWheel-FrequenceDistribution{0}:{1}";
        // Only the default Level 0 continues past this point.
        if (Level != 0) {
            return;
        }
        int num = PlayerPrefs.GetInt("luckywheeltotal");
        int type = PlayerPrefs.GetInt("luckywheeltotal") - PlayerPrefs.GetInt("luckywheelyesterday");
        // Moves the snapshot to the current wheel total, so the next call's difference covers only
        // the period since this one.
        PlayerPrefs.SetInt("luckywheelyesterday", num);
        if (type != 0)
        {
            type = type <= 100 ? type : 100;
            num = num <= 100 ? num : 100;
        }
    }
    ///提示折扣玩家
    public static void reportHintDiscountUser()
    {
        int pirce = PlayerPrefs.GetInt("discounttype4_6");
        string str = string.Format("zTest-V4.6-India-HintDiscount-Players:{0}off", pirce != 0 ? 5 : 2);
    }
    ///提示折扣使用
    public static void reportHintDiscount(int timeuse)
    {
        // DiscountStoptime is called before the language and key checks, so it runs on every call.
        System.DateTime time = NewCelue.single.DiscountStoptime();
        System.TimeSpan span = System.DateTime.Now - time;
        if (ShareClass.languageNow == 0 && PlayerPrefs.HasKey("discounttype4_6"))
        {
            // startday is the day count since the stop time plus 4, and only 0 to 7 continues. A
            // stop time 2 days ago gives 6, while 5 days ago gives 9 and returns.
            int startday = span.Days +4;
            if (startday < 0 || startday > 7) { return; }
            int hintuse = PlayerPrefs.GetInt("hintusertotal4_4");
            int levels = PlayerPrefs.GetInt(ShareClass.FINISHNUM);

            if (startday > 0)
            {
                int type = PlayerPrefs.GetInt("discounttype4_6");
                string DiscounStr = string.Format("{0}off", type % 2 != 0 ? 5 : 2);
                if (timeuse > 0) {
                    timeuse = timeuse / 300 * 5;
                    timeuse = (timeuse > 300 ? 300 : timeuse);
                    string str = string.Format("zTest-V4.6-India-HintDiscount-DailyPlayTime7days:{0}:{1}:{2}", DiscounStr, startday, timeuse);
                    // Daily hint use is today's lifetime total minus the snapshot from the
                    // previous call, capped at 100.
                    type = hintuse - PlayerPrefs.GetInt("hintusertotalyesday4_4");
                    if (type > 100) { type = 100; }
                    if (type > 0)
                    {
                        str = string.Format("zTest-V4.6-India-HintDiscount-HintUse7days:{0}:{1}:{2}", DiscounStr, startday, type);
                    }
                    // Daily levels use the same method: finished levels minus the previous
                    // snapshot, capped at 100.
                    type = levels - PlayerPrefs.GetInt("yesdayfinishlevel4_4");
                    if (type > 100) { type = 100; }
                    if (type > 0)
                    {
                        str = string.Format("zTest-V4.6-India-HintDiscount-DailyLevels7days:{0}:{1}:{2}", DiscounStr, startday, type);
                    }
                }
            }
            // Both snapshots are updated on every call inside the window, including when startday
            // is 0 or timeuse is not positive.
            PlayerPrefs.SetInt("hintusertotalyesday4_4", hintuse);
            PlayerPrefs.SetInt("yesdayfinishlevel4_4", levels);
        }
    }
    /// <summary>
    /// 用户的历史用户的 国家 与 起初进入的 国家
    /// </summary>
    /// <param name="v">V.</param>
    public static void reportUserContry(string v)
    {
        // Null values and values with no ASCII letter are reported as "other". For example, "123"
        // becomes "other" and "us" is kept.
        if (v == null || System.Text.RegularExpressions.Regex.IsMatch(v, "[a-zA-Z]") == false) { v = "other"; }
        string str = string.Format("Country_NewUser:{0}", v);
        DesignEvent(str);
    }
    /// <summary>
    /// 用户的 app安装信息
    /// </summary>
    /// <param name="str">String.</param>
    public static void reportUserAppInstalled(string str){
        // The installed-app text is appended unchanged.
        string eventStr = string.Format("AskFriends_UserApp:{0}",str);
        DesignEvent(eventStr);
    }
    public static void reportSkiplevel(string str){
        // The skip detail is appended unchanged.
        string chuli = string.Format("SkipLevel:{0}",str);
       DesignEvent(chuli);
    }
    //dailybonus 的 上传统计
    public static void reportDailyBonusSigninVsNot(bool flag)
    {
        // Versions below 4.7 return at once.
        if(PlayerPrefs.GetFloat("lbanben")<4.7f){
            return;
        }
        // -1 means the player has no "dailytype4_7" group.
        int dailyindex =-1;
        if (PlayerPrefs.HasKey("dailytype4_7"))
        {
            dailyindex = PlayerPrefs.GetInt("dailytype4_7");
        }
        string signin = flag ? "Signin" : "Not";
        string str;
        if (dailyindex != -1)
        {
            string gamestr = dailytype[dailyindex];
            str = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-SignVSnot:{0}:{1}", gamestr, signin);
        }
        str = string.Format("7Days-SignVSnot:{0}", signin);
    }
    //dailybonus 当前活跃天数
    public static void reportDailyActiveDays()
    {
        // Versions below 4.7 report nothing and do not update the active-day counter.
        if(PlayerPrefs.GetFloat("lbanben")<4.7f){
            return;
        }
        int dailyindex = -1;
        string gamestr = null;
        if (PlayerPrefs.HasKey("dailytype4_7"))
        {
            dailyindex = PlayerPrefs.GetInt("dailytype4_7");
            gamestr = dailytype[dailyindex];
        }
        // The units and tens of "dayactive4_7" count active days, and the hundreds mark which
        // reports are done: below 100 nothing reported, 100–199 the 7-day report sent, 200 or more
        // both done. Every call first stores num + 1.
        int num = PlayerPrefs.GetInt("dayactive4_7");
        PlayerPrefs.SetInt("dayactive4_7", num + 1);
        int daynum = chelue.dayanz();
        string str;
        // After day 14, a counter below 100 sends both the 7-day and 15-day reports at once. For
        // example, num 12 sends "12in7" and "12in15" and stores 212, replacing the num + 1 written
        // above.
        if (daynum > 14)
        {
            if (num < 100)
            {
                if (dailyindex != -1)
                {
                    str = string.Format("zTest-V4.7-AU-GB-PH-7DaysSignin-ActiveDays:{0}:{1}in7", gamestr, num);
                    str = string.Format("zTest-V4.7-AU-GB-PH-7DaysSignin-ActiveDays:{0}:{1}in15", gamestr, num);
                }
                str = string.Format("7Days-ActiveDays:{0}in7", num);
                DesignEvent(str);
                str = string.Format("7Days-ActiveDays:{0}in15", num);
                DesignEvent(str);
                PlayerPrefs.SetInt("dayactive4_7", num + 200);
                return;

            }
            else if (num < 200)
            {
                if (dailyindex != -1)
                {
                    str = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-ActiveDays:{0}:{1}in15", gamestr, num % 100);
                }
                str = string.Format("7Days-ActiveDays:{0}in15", num % 100);
                DesignEvent(str);
                PlayerPrefs.SetInt("dayactive4_7", num + 200);
                return;
            }
        }
        else
        {
            // From day 7 to day 14, a counter below 100 sends the 7-day report and adds 100. For
            // example, num 7 stores 107.
            if (daynum > 6 && num < 100)
            {
                if (dailyindex != -1)
                {
                    str = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-ActiveDays:{0}:{1}in7", gamestr, num);
                }
                str = string.Format("7Days-ActiveDays:{0}in7", num);
                DesignEvent(str);
                PlayerPrefs.SetInt("dayactive4_7", num + 100);
            }
        }
    }
    //dailybonus stay remain 天数
    public static void reportDailyContinuousLogin()
    {
        // The streak counter is incremented before the version check, so it keeps growing on older
        // versions as well.
        int serialDays = PlayerPrefs.GetInt("serialday4_7") + 1;
        PlayerPrefs.SetInt("serialday4_7", serialDays);
        if(PlayerPrefs.GetFloat("lbanben")<4.7f){
            return;
        }
        int dailyindex = -1;
        if (PlayerPrefs.HasKey("dailytype4_7"))
        {
            dailyindex = PlayerPrefs.GetInt("dailytype4_7");
        }
        // The streak is reported only during the first 14 days and only once it is longer than one
        // day.
        if (chelue.dayanz() < 15 && serialDays > 1)
        {
            string str;
            if (dailyindex != -1)
            {
                string gamestr = dailytype[dailyindex];
                str = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-ContinousLogin:{0}:{1}days", gamestr, serialDays);
                DesignEvent(str);
            }
            str = string.Format("7Days-ActiveDays:{0}days", serialDays);
            DesignEvent(str);
        }   
    }
    // 登陆daily的人数
    public static void reportDailyPlayers()
    {
        // The stored group indexes dailytype, and a missing key reads as 0.
        int dailyindex = PlayerPrefs.GetInt("dailytype4_7");
        string gamestr = dailytype[dailyindex];
        string str = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-Players:{0}", gamestr);
    }
    /// <summary>
    /// 关卡难度测试
    /// </summary>
    private static void reportHardLevelPlay4_6()
    {
        // Runs only while NewCelue says the hard-level test is on, and only when guan is 99.
        if (!NewCelue.IsTestHardLevelSlect())
        {
            return;
        }
        if (ShareClass.guan == 99)
        {
            int totaltimes = jiluActivetime.totaltime;
            // Players with more than two hours of total time get the Novice event and no group, so
            // the per-hour tracking in reportLevelTimeTaken never starts for them.
            if (totaltimes > (3600 * 2))
            {
                DesignEvent("zTest-V4.6-CA-AU-GB-HardLevels-Player:Novice");
            }
            else {
                // Random.Range with int bounds excludes the upper bound and returns 0 to 9999, so
                // % 2 gives 0 (Easy) or 1 (Hard).
                int num = UnityEngine.Random.Range(0,10000)%2;
                DesignEvent(string.Format("zTest-V4.6-CA-AU-GB-HardLevels-Player:Skilled:{0}", num != 0 ? "Hard" : "Easy"));
                PlayerPrefs.SetInt("hardlevelslect4.6", num);
                // Stores the current time times 10 with counter digit 0. reportLevelTimeTaken
                // reads it as the start of the first hour.
                PlayerPrefs.SetInt("hardlevelslecttime4_6", jiluActivetime.totaltime * 10);
                // Only the Hard group calls ReadPuzzle.InitTestHard.
                if (num == 1) {
                    ReadPuzzle.InitTestHard();
                }

            }
        }
    }
    ///5.1 文字提示 增加统计选择几号玩家
    public static void reportWordPlayerTest(int n)
    {
        // n indexes Wordtestarr, so it must be 0 to 2.
        string str = string.Format("zTest_V5.1_Words_Players:{0}",Wordtestarr[n]);
        DesignEvent(str);
    }
    /// <summary>
    /// 5.1 dailybonus 的统计
    /// </summary>
    /// <param name="n"></param>
    /// <param name="first"></param>
    public static void reportBoxDaybutton(int n, bool first)
    {
        string str;
       
            // n 0 to 6 maps to Day1 through Day7, 7 to the gift icon, 8 to Get Gift or Tomorrow
            // depending on first, and anything else to Close.
            if (n < 7)
            {
                str = string.Format("Day{0}", n + 1);
            }
            else if (n == 7)
            {
                str = "Gift ICON";
            }
            else if (n == 8)
            {
                if (first)
                {
                    str = "Get Gift";
                }
                else {
                    str = "Tomorrow";
                }
                
            }
            else {
                str = "Close";
            }
        if (first)
        {
            str = string.Format("zTEST-V4.7-AU-GB-PH-7DaysSignin-FirstClick:{0}", str);
        }
        else if (n != 9)
        {
            str = string.Format("zTEST-V4.7-AU-GB-PH-7DaysSignin-ButtonClickFrequency:{0}", str);
        }
        
    }
    ///5.1 luckwheel的 人数
    public static void ReportTestLuckPlayers(int n)
    {
        // n 0 is labelled NoWheel and any other value LuckyWheel.
        string card = n == 0 ? "NoWheel" : "LuckyWheel";
        string str = "zTest-V4.7-CA-UK-Players:" + card;
    }
    /// <summary>
    /// 5.1 luckwheel 使用次数
    /// </summary>
    public static void ReportTestLuckUset()
    {
        // Counts spins only while the wheel test key exists. reportLevelcomplete reads this count
        // at guan 50 and 100.
        if (PlayerPrefs.HasKey("testluckwheel4_7"))
        {
            int num = PlayerPrefs.GetInt("luckspainuse4_7");
            num++;
            PlayerPrefs.SetInt("luckspainuse4_7", num);
        }
        
    }
    /// <summary>
    /// 统计通关情况
    /// </summary>
    /// <param name="n"></param>
    public static void ReportDailyChallengeComplete(int n)
    {
        string str = string.Format("DC-LevelComplete:{0}", n);
        DesignEvent(str);

        // n 4 sends only the completion event and leaves the stored daily hint count in place.
        if (n != 4)
        {
            //DailyComplete hintuse
            int type = PlayerPrefs.GetInt(ShareClass.DAILYHINT);
            
            // The daily hint count is capped at 10. The key is then deleted, so the next challenge
            // counts from 0 because GetInt returns 0 for a missing key.
            str = string.Format("DC-HintUse:{0}", type <= 10 ? type : 10);
            DesignEvent(str);
            PlayerPrefs.DeleteKey(ShareClass.DAILYHINT);
        }
    }
    //DC-StarCollect:
    public static void ReportDailyCollect(int n)
    {
        // n is reported as given.
        string str = string.Format("DC-StarCollect:{0}", n);
        DesignEvent(str);
    }
    //DC-LevelReach:
    public static void ReportDailyLevelReach(int level)
    {
        // Only the last two digits plus one are reported. For example, level 237 gives 38.
        int realevel = level%100+1;
        string str = string.Format("DC-LevelReach:{0}", realevel);
        DesignEvent(str);
        // A stored DAILYDATELEVEL of 3 is reported as Pass and any other value as Not.
        str = PlayerPrefs.GetInt(ShareClass.DAILYDATELEVEL) == 3 ? "Pass" : "Not";
        str = string.Format("DC-HardLevels:{0}:{1}",realevel,str);
        DesignEvent(str);
    }
    //zTest-V4.7-HintUse:
    public static void ReportHintUse4_7(int n)
    {
        string str = string.Format("zTest-V4.7-HintUse:{0}",hinttype[n]);
    }
    public static void ReportQuestReach(int type,int num) {
        // type indexes taststr, so it must be 0 to 6.
        string str = string.Format("{0}:{1}", taststr[type], num);
        DesignEvent(str);
    }

    public static void ReportWeekendFiish()
    {
        // Always uses entry 0 of taststr with the week count from taskInformation.
        int num = taskInformation.instance.getTaskWeek();
        string str = string.Format("{0}:{1}:Finish", taststr[0], num);
        DesignEvent(str);
    }

    public static void ReportQuestGet(Quest q) {

        // The enum value is the taststr index. Value 0 gets the extra ":Finish" segment before
        // ":Get".
        int val = (int)q;
        int num =  taskInformation.instance.GetTaskNum(q);
        string str = val == 0 ? string.Format("{0}:{1}:Finish:Get", taststr[val], num) : string.Format("{0}:{1}:Get", taststr[val], num);
        DesignEvent(str);
    }
    /// <summary>
    /// 上报 hint 当前价格 
    /// </summary>
    /// <param name="num"></param>
    /// <param name="hint"></param>
    public static void ReportHintPricePlayer(int num,int hint) {
        // Both values are reported as given.
        string str = string.Format("zTest_V5.0_{0}_Hint_Players:{1}", num, hint);
        DesignEvent(str);
    }
    /// <summary>
    /// 上报FADStartLevel 
    /// </summary>
    /// <param name="n"></param>
    public static void ReportAdsStartPlayer(int n)
    {
        // n indexes Adsstr, so it must be 0 to 3.
        string str = string.Format("zTest_V5.0_FADStartLevel_Players:{0}", Adsstr[n]);
        DesignEvent(str);
    }
    /// <summary>
    /// 上报FAD 关卡 种类
    /// </summary>
    /// <param name="n"></param>
    public static void ReportLevelAdsPlayer(int n)
    {
        // Splits n into tens and units like the level and purchase events, so stored group values
        // produce matching labels.
        string str = string.Format("zTest_V5.0_FAD_{0}_Players:{1}", n / 10, n % 10);
        DesignEvent(str);
    }
    /// <summary>
    /// 上报 视频 关卡 种类 
    /// </summary>
    /// <param name="n"></param>
    public static void ReportVideotestPlayer(int n)
    {
        // Same tens and units split as ReportLevelAdsPlayer, applied to the video group.
        string str = string.Format("zTest_V5.0_Video_{0}_Players:{1}", n / 10, n % 10);
        DesignEvent(str);
    }
    /// <summary>
    /// 上报每日看视频完成的 次数
    /// </summary>
    public static void ReportVideoDaily()
    {
        int videocount = PlayerPrefs.GetInt("videoadswatchdaily5_0");
        // Sends only when the video test key exists and at least one watch was counted since the
        // last reset, then resets the daily count.
        if (PlayerPrefs.HasKey("videonumber5_0") && videocount!=0)
        {
            int n = PlayerPrefs.GetInt("videonumber5_0");
            string str = string.Format("zTest_V5.0_Video_{0}_VideosDays:{1}:{2}", n / 10, n % 10, videocount);
            DesignEvent(str);
            PlayerPrefs.SetInt("videoadswatchdaily5_0", 0);
        }
        // "jilibofangnum" is reset to 0 on every call, even when nothing was sent.
        PlayerPrefs.SetInt("jilibofangnum",0);
    }

    #region ItemPrice info 测试上传
    public static void ReportItemPricePlayers() {
        // Every ItemPrice method requires both experiment keys. Missing either one means no event.
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("testitemsga_number5_2");
        var itemGroup = PlayerPrefs.GetInt("lfandlhgroup5_2");
        // The ga number goes into the event name and the item group into the value.
        var str = string.Format("zTest_V5.2_ItemPrice_Players_{0}:{1}", gaNumber, itemGroup);
        DesignEvent(str);
    }
    public static void ReportItemPriceUserTimes(string UseType) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("testitemsga_number5_2");
        var itemGroup = PlayerPrefs.GetInt("lfandlhgroup5_2");
        var str = string.Format("zTest_V5.2_ItemPrice_UseTimes_{0}:{1}:{2}", gaNumber, UseType, itemGroup);
        DesignEvent(str);
    }
    public static void ReportItemPriceUserLevels() {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
        {
            return;
        }
        // The level event is sent only for language 0, with levels capped at 500.
        if (ShareClass.languageNow != 0)
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("testitemsga_number5_2");
        var itemGroup = PlayerPrefs.GetInt("lfandlhgroup5_2");
        var levelup = ShareClass.guan + 1;
        levelup = (levelup > 500 ? 500 : levelup);
        var str = string.Format("zTest_V5.2_ItemPrice_Levels_{0}:{1}:{2}", gaNumber, itemGroup, levelup);
        DesignEvent(str);
    }
    public static void ReportItemPricePurchase(string type, string price) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("testitemsga_number5_2");
        var itemGroup = PlayerPrefs.GetInt("lfandlhgroup5_2");
        // Receives the Store/Special label and price text from reportPurchaseSpace.
        var str = string.Format("zTest_V5.2_ItemPrice_Purchase_{0}:{1}:{2}:{3}", gaNumber, itemGroup, type, price);
        DesignEvent(str);
    }
    public static void ReportItemPriceJiliAd(int type) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("testitemsga_number5_2");
        var itemGroup = PlayerPrefs.GetInt("lfandlhgroup5_2");
        string types;
        if (type == 0)
        {
            types = "Video_Click";
        }
        else if (type == 1)
        {
            types = "Video_Watch";
        }
        else
        {
            types = "Video_Skip";
        }
        // Clicks are labelled but not sent. Only watch and skip reach the ItemPrice ADS event.
        if (type != 0)
        {
            var str = string.Format("zTest_V5.2_ItemPrice_ADS_{0}:{1}:{2}", gaNumber, types, itemGroup);
            DesignEvent(str);
        }
    }
    public static void ReportItemPriceFullScreenAd(int type) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("testitemsga_number5_2");
        var itemGroup = PlayerPrefs.GetInt("lfandlhgroup5_2");
        string types;
        // Only types 0 (shown) and 1 (skipped) send an event; other values send nothing.
        if (type == 0)
        {
            types = "Full_Click";
            var str = string.Format("zTest_V5.2_ItemPrice_ADS_{0}:{1}:{2}", gaNumber, types, itemGroup);
            DesignEvent(str);
        }
        else if (type == 1)
        {
            types = "Full_Skip";
            var str = string.Format("zTest_V5.2_ItemPrice_ADS_{0}:{1}:{2}", gaNumber, types, itemGroup);
            DesignEvent(str);
        }
    }
    #endregion

    #region SpecialOffer info 测试上传
    public static void ReportSpecialOfferTimePlayers() {
        // The open check uses the control-type key, but the event fields come from two other keys,
        // which read as 0 when missing.
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        var levelGroup = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");
        var str = string.Format("zTest_V5.2_SpecialOfferTime_Players_{0}:{1}", gaNumber, levelGroup);
        DesignEvent(str);

    }
    public static void ReportSpecialOfferPurchase(string type ,string price){
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        var levelGroup = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");
        var str = string.Format("zTest_V5.2_SpecialOfferTime_Purchase_{0}:{1}:{2}:{3}", gaNumber ,levelGroup, type, price);
        DesignEvent(str);
    }
    public static void ReportSpecialOfferJiliAd(int type){
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        var levelGroup = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");

        string types;
        if (type == 0)
        {
            types = "Video_Click";
        }
        else if (type == 1)
        {
            types = "Video_Watch";
        }
        else
        {
            types = "Video_Skip";
        }
        // Unlike ItemPrice, the SpecialOffer video event is sent for clicks as well as watches and
        // skips.
        var str = string.Format("zTest_V5.2_SpecialOfferTime_ADS_{0}:{1}:{2}", gaNumber ,types, levelGroup);
        DesignEvent(str);
    }
    public static void ReportSpecialOfferFullScreenAd(int type)
    {
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
        {
            return;
        }
        var gaNumber = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        var levelGroup = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");
        string types;
        // Types 0 and 1 map to Full_Click and Full_Skip; other values send nothing.
        if (type == 0)
        {
            types = "Full_Click";
            var str = string.Format("zTest_V5.2_SpecialOfferTime_ADS_{0}:{1}:{2}", gaNumber ,types, levelGroup);
            DesignEvent(str);
        }
        else if (type == 1)
        {
            types = "Full_Skip";
            var str = string.Format("zTest_V5.2_SpecialOfferTime_ADS_{0}:{1}:{2}", gaNumber ,types, levelGroup);
            DesignEvent(str);
        }
        
    }
    #endregion

    #region 5.2 VS 4.3 测试随机组的 介绍 只播放一次的 人组
    /// <summary>
    /// 5.2 VS 4.3 随机组分配的的 国家分类  on 游戏才跑的
    /// </summary>
    public static void Report52VS43Players()
    {
        // All 5.2 VS 4.3 methods require the COUNTRY5_2VS4_3GA group key, and the stored int is
        // the group label.
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
        {
            return;
        }
        var type = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        var str = string.Format("zTest_V5.2_5.2VS4.3_Players:{0}", type);
        DesignEvent(str);
    }
    /// <summary>
    /// 5.2 vs 4.3 随机组 new user 的 levels。
    /// </summary>
    public static void Report52VS43UserLevels()
    {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
        {
            return;
        }
        // Level events are limited to language 0 and capped at 500, like the ItemPrice levels.
        if (ShareClass.languageNow != 0)
        {
            return;
        }
        var type = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        var levelup = ShareClass.guan + 1;
        levelup = (levelup > 500 ? 500 : levelup);
        var str = string.Format("zTest_V5.2_5.2VS4.3_Levels:{0}:{1}", type, levelup);
        DesignEvent(str);
    }
    /// <summary>
    /// 5.2 vs 4.3 点击 内购 购买的道具
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="price">Price.</param>
    /// <param name="id">Identifier.</param>
    public static void Report52VS43Purchase(string type, string price, int id)
    {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
        {
            return;
        }
        // The coin amounts follow the same id order as reportPurchaseSpace's price table. For
        // example, id 3 gives "9.99_3000".
        int[] coins = new int[] {250,750,1375,3000,6500,18750,40000,75000,500,1000,1500,2750,5750,12500,35000,1100,1250,750,10000};
        var group = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        var curstr = price + "_" + coins[id];
        var str = string.Format("zTest_V5.2_5.2VS4.3_Purchase:{0}:{1}", group,curstr);
        DesignEvent(str);
    }
    /// <summary>
    /// 5.2 vs 4.3 显示视频 的统计
    /// </summary>
    /// <param name="type">Type.</param>
    public static void Report52VS43JiliAd(int type)
    {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
        {
            return;
        }
        var info = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        // Maps type 0, 1 and any other value to Click, Watch and Skip, matching reportVideo's
        // outcome order.
        string showType;
        if (type == 0)
        {
            showType = "Click";
        }
        else if (type == 1)
        {
            showType = "Watch";
        }
        else
        {
            showType = "Skip";
        }
        
        var str = string.Format("zTest_V5.2_5.2VS4.3_ADS:{0}:{1}:{2}", "Video", showType,info);
        DesignEvent(str);
    }
    /// <summary>
    /// 5.2 vs 4.3 FullScreenAd
    /// </summary>
    /// <param name="type">Type.</param>
    public static void Report52VS43FullScreenAd(int type)
    {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
        {
            return;
        }
        var info = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        string showType;
        // Only types 0 and 1 send a FullScreen event.
        if (type == 0)
        {
            showType = "Click";

            var str = string.Format("zTest_V5.2_5.2VS4.3_ADS:{0}:{1}:{2}", "FullScreen", showType,info);
            DesignEvent(str);
        }
        else if (type == 1)
        {
            showType = "Skip";
            var str = string.Format("zTest_V5.2_5.2VS4.3_ADS:{0}:{1}:{2}", "FullScreen", showType,info);
            DesignEvent(str);
        }
    }

    #endregion

    #region zTest_V5.2_US的统计
    /// <summary>
    /// 5.2zTest_V5.2_US 总人数：
    /// 总人数 language1/ sim卡 us 人数  language 人数 sim 人数 other统计
    /// </summary>
    public static void  ReportV52USPlayers(){
        // Every US method checks three things: the group key exists, the stored version equals
        // 5.2f exactly, and either the SIM country or the language country is "us".
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
        {
            return;
        }
        if(PlayerPrefs.GetFloat("lbanben")!=5.2f){
            return;
        }
        if(PlayerPrefs.GetString("Contry")!="us" && PlayerPrefs.GetString("LanguageContry")!="us"){
            return;
        }
        var type = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);

        var languageEvent = string.Format("zTest_V5.2_US_Players:{0}", "Language");
        var simEvent = string.Format("zTest_V5.2_US_Players:{0}", "SIM");
        var bothEvent = string.Format("zTest_V5.2_US_Players:{0}", "Both");
        // The group text must be exactly "Both", "SIM" or "Language". "Both" sends all three
        // labels, so the SIM and Language totals include Both players.
        if (type == "Both"){
            DesignEvent(simEvent);
            DesignEvent(languageEvent);
            DesignEvent(bothEvent);
        }
        else if (type == "SIM"){
            DesignEvent(simEvent);
        }
        else if(type == "Language"){
            DesignEvent(languageEvent);
        }

    }
    /// <summary>
    /// 统计关卡的数量
    /// </summary>
    public static void ReportV52USLevels(){
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
        {
            return;
        }
        if(PlayerPrefs.GetFloat("lbanben")!=5.2f){
            return;
        }
        if(PlayerPrefs.GetString("Contry")!="us" && PlayerPrefs.GetString("LanguageContry")!="us"){
            return;
        }
        // Like the other level events, only language 0 is reported, and levels are capped at 500.
        if(ShareClass.languageNow!=0){
            return;
        }
        var type = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);

        int levelup = ShareClass.guan + 1;
        levelup = (levelup > 500 ? 500 : levelup);
        var bothEvent =  string.Format("zTest_ V5.2_US_Levels:{0}:{1}", "Both" ,  levelup);
        var simEvent =  string.Format("zTest_ V5.2_US_Levels:{0}:{1}", "SIM" ,   levelup);
        var languageEvent =  string.Format("zTest_ V5.2_US_Levels:{0}:{1}", "Language" , levelup );
        if (type == "Both"){
            DesignEvent(simEvent);
            DesignEvent(languageEvent);
            DesignEvent(bothEvent);
        }
        else if (type == "SIM"){
            DesignEvent(simEvent);
        }
        else if(type == "Language"){
            DesignEvent(languageEvent);
        }
    }
    /// <summary>
    /// 统计插页广告
    /// </summary>
    /// <param name="type">Type.</param>
    public static void ReportV52USFullScreen(int type){
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
        {
            return;
        }
        if(PlayerPrefs.GetFloat("lbanben")!=5.2f){
            return;
        }
        if(PlayerPrefs.GetString("Contry")!="us" && PlayerPrefs.GetString("LanguageContry")!="us"){
            return;
        }
        var group = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);

        string showType;
        // Only types 0 and 1 send events; other values send nothing.
        if (type == 0)
        {
            showType = "Click";
            var bothEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", showType, "Both");
            var simEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", showType, "SIM");
            var languageEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", showType, "Language");
            if (group == "Both"){
                DesignEvent(bothEvent);
                DesignEvent(simEvent);
                DesignEvent(languageEvent);
            }
            else if (group == "SIM"){
                DesignEvent(simEvent);
            }
            else if (group == "Language"){
                DesignEvent(languageEvent);
            }
        }
        else if (type == 1)
        {
            showType = "Skip";
            var bothEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", showType, "Both");
            var simEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", showType, "SIM");
            var languageEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", showType, "Language");
            if (group == "Both"){
                DesignEvent(bothEvent);
                DesignEvent(simEvent);
                DesignEvent(languageEvent);
            }
            else if (group == "SIM"){
                DesignEvent(simEvent);
            }
            else if (group == "Language"){
                DesignEvent(languageEvent);
            }
        }
    }
    /// <summary>
    /// 5.2 US 开启视频的统计
    /// </summary>
    /// <param name="type">Type.</param>
    public static void ReportV52USJiliAd(int type){
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
        {
            return;
        }
        if(PlayerPrefs.GetFloat("lbanben")!=5.2f){
            return;
        }
        if(PlayerPrefs.GetString("Contry")!="us" && PlayerPrefs.GetString("LanguageContry")!="us"){
            return;
        }
        var group = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);

        // Maps type 0, 1 and any other value to Click, Watch and Skip.
        string showType;
        if (type == 0)
        {
            showType = "Click";
        }
        else if (type == 1)
        {
            showType = "Watch";
        }
        else
        {
            showType = "Skip";
        }
               
        var bothEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "Video", showType, "Both");
        var simEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "Video", showType, "SIM");
        var languageEvent = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "Video", showType, "Language");
        if (group == "Both"){
            DesignEvent(bothEvent);
            DesignEvent(simEvent);
            DesignEvent(languageEvent);
        }
        else if (group == "SIM"){
            DesignEvent(simEvent);
        }
        else if (group == "Language"){
            DesignEvent(languageEvent);
        }
    }
    /// <summary>
    /// 5.2 US 购买的道具统计
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="price">Price.</param>
    /// <param name="id">Identifier.</param>
    public static void  ReportV52USPurchase(string type,string price,int id){
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2))
        {
            return;
        }
        if(PlayerPrefs.GetFloat("lbanben")!=5.2f){
            return;
        }
        if(PlayerPrefs.GetString("Contry")!="us" && PlayerPrefs.GetString("LanguageContry")!="us"){
            return;
        }
        var group = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);

        // Same coin table as Report52VS43Purchase, indexed by the purchase id, so the two must
        // stay in step with the price table.
        int[] coins = new int[] {250,750,1375,3000,6500,18750,40000,75000,500,1000,1500,2750,5750,12500,35000,1100,1250,750,10000};
        var curstr = price + "_" + coins[id];
        var bothEvent = string.Format("zTest_V5.2_US_Purchase:{0}:{1}", "Both",curstr);
        var simEvent = string.Format("zTest_V5.2_US_Purchase:{0}:{1}", "SIM"  ,curstr);
        var languageEvent = string.Format("zTest_V5.2_US_Purchase:{0}:{1}", "Language"  ,curstr);
        if (group == "Both"){
            DesignEvent(bothEvent);
            DesignEvent(simEvent);
            DesignEvent(languageEvent);
        }
        else if (group == "SIM"){
            DesignEvent(simEvent);
        }
        else if (group == "Language"){
            DesignEvent(languageEvent);
        }
    }
    #endregion

    /// <summary>
    /// 5.2 v music stastic
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="musicIsOn">If set to <c>true</c> music is on.</param>
    public static void ReportV52Music_Players(int type ,bool musicIsOn)
    {
        // Returns only when the version key exists and is below 5.2, so a player with no stored
        // version still reports.
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f) {
            return;
        }
        // The music type is zero-based; type 0 is reported as Music1.
        var musicNumber = type+1;
        string offon = "Off";
        if (musicIsOn) {
            offon = "On";
        }
        string str = "Music" + musicNumber + "_" + offon;
        var eventStr = string.Format("zTest_V5.2_Music_Players:{0}",str);
        DesignEvent(eventStr);
    }
    //玩家 2天一次 btn状态统计  5.2 v music stastic
    public static void ReportV52Music_OnOff()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
        {
            return;
        }
        // Needs the first-day state, and nothing is sent once "isreportedbgmstates" is 1.
        if (!PlayerPrefs.HasKey("bgmfirstdaystates5_2"))
        {
            return;
        }
        if (PlayerPrefs.GetInt("isreportedbgmstates") == 1)
        {
            return;
        }
        var firststr = PlayerPrefs.GetString("bgmfirstdaystates5_2");
        var secondstr = PlayerPrefs.GetString("bgmseconddaystates5_2");
        // The two day states are joined with "_". A missing second state reads as an empty string,
        // which gives for example "On_".
        var twostr = firststr + "_" + secondstr;
        
        int type = PlayerPrefs.GetInt("bgmtype5_2");
        type = type + 1;
        var musicName = "Music" + type;

        var eventStr = string.Format("zTest_V5.2_Music_OnOff:{0}:{1}", musicName, twostr);
        DesignEvent(eventStr);

    }
    /// <summary>
    /// 5.2 测试组 首次打开关掉的状态
    /// </summary>
    public static void ReportV52Music_1()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
        {
            return;
        }
        string str = "Off";
        // Reported as On only when the Music preference is 1 and the system audio volume is above
        // zero.
        if (PlayerPrefs.GetInt("Music")==1&& ShareClass.GetSystemAudioVolume() >0) {
            str = "On";
        }
        var eventStr = string.Format("zTest_V5.2_Music_1:{0}",str);
        DesignEvent(eventStr);
    }

    /*****测试模式下 权限打开****/
    public static void showAllDebugInfoInTestMode(string str){
        // Outside TestMode the text is dropped. Inside TestMode it goes through DesignEvent and
        // reaches testEvent.Gaevent.
        if (ShareClass.TestMode) {
            DesignEvent(str);
        }
    }
    #region 原始API
    private static void DesignEvent(string str)
    {
        // The "rubbishusers4_8" key blocks every event for that player, including test-mode
        // events, and applies to all report methods because they all send through here.
        if (PlayerPrefs.HasKey("rubbishusers4_8"))
        {
            return;
        }
       
        // TestMode sends events to testEvent.Gaevent instead of GameAnalytics, so the two never
        // both receive the same event.
        if (ShareClass.TestMode)
        {
            testEvent.Gaevent(str);
           
        }
        else {
            GameAnalytics.NewDesignEvent(str);
        }
        
    }
    #endregion
}
