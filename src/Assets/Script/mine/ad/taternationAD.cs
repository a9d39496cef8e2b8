/*
 * Keeps quest targets and progress in PlayerPrefs and drives the quest button on screen.
 * taskInformation is a singleton built on first use. For each Quest kind it stores a target that
 * climbs through fixed tiers, compares that target with progress read from prefs or from game
 * counters, and raises ReceiveEvent when the target is met. A separate weekend quest counts the
 * levels cleared since a snapshot taken when the weekend starts. taskbtnParent subscribes to those
 * events to light its highlight and red dot, and themeTaskbtn swaps its sprites while the weekend
 * quest is open.
 */
using System;
using Facebook.Unity;
using ConfigUtility;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// 任务基本信息
/// </summary>
public class taskInformation
{
    /// <summary>
    /// Target keys hold the next tier value; the level and tree targets hold -1 once their last
    /// tier is passed. Keys ending in Total hold the progress counters.
    /// </summary>
    private const string ReachLevel = "Reachlevel_4_9";//到达
    private const string CollectTree = "CollectTree_4_9";//收集树木
    private const string CoinsCost = "coinscostnow_4_9";//用掉金币
    private const string CoinsCostTotal = "CoinsCostTotal_4_9";//用掉金币
    private const string CatchFrog = "catchFrog_4_9";//抓住青蛙
    private const string CatchFrogTotal = "CatchFrogTotal_4_9";//抓住青蛙
    private const string useLetterFrequency = "useLetterFrequency_4_9";//使用字母
    private const string useLetterFrequencyTotal = "useLetterFrequencyTotal_4_9";//使用字母
    private const string ClearDailyChallenge = "ClearDailyChallenge_4_9";//完成每日挑战
    private const string ClearDailyChallengeTotal = "clearDailyChallengeTotal_4_9";//完成每日挑战

    /// <summary>
    /// Start date of the current weekend quest, written with ToShortDateString and parsed back with
    /// Convert.ToDateTime; ReFresh moves it two days ahead to close the quest.
    /// </summary>
    private const string WeekendQuestdaily = "weekendquestdaily_4_9";
    /// <summary>
    /// Level count recorded when the weekly target is created; weekly progress is the current level
    /// minus this value.
    /// </summary>
    private const string WeekendQuestLevel = "weekendquestlevel_4_9";//如果每个周升多少级  刷新
    private const string WeekendQuesttotal = "weekendquesttotal_4_9";//每周总目标
    /// <summary>
    /// Number of weekend quests claimed; Gride returns it for Weeklevel.
    /// </summary>
    private const string WeekendQuestGrade = "weekendquesttotal_5_1";
    /// <summary>
    /// 1 shows the red dot on the quest button, 0 hides it.
    /// </summary>
    private const string NewQuest = "newquest_4_9";//刷新小红点
    static taskInformation _instance;

    public int NewQuestflag
    {
        get
        {
            return PlayerPrefs.GetInt(NewQuest);
        }
        set
        {
            PlayerPrefs.SetInt(NewQuest, value);
        }
    }

    #region 刷新
    /// <summary>
    /// ReceiveEvent fires when a target is met; RefreshEvent is raised by btnRefresh so that
    /// listeners rerun their setup.
    /// </summary>
    public event DelSendMsg ReceiveEvent;
    public event DelSendMsg RefreshEvent;

    public void btnRefresh()
    {
        if (RefreshEvent != null)
        {
            RefreshEvent();
        }
    }

    /// <summary>
    /// Write-only trigger: assigning true raises ReceiveEvent and assigning false does nothing, so
    /// it never turns off a highlight that is already shown.
    /// </summary>
    bool Receiveflag
    {
        set
        {
            if (ReceiveEvent != null)
            {
                if (value)
                {
                    ReceiveEvent();
                }
            }
        }
    }


    #endregion

    /// <summary>
    /// Set by initWeek; while it is false, getTaskWeek returns -1 and the weekend quest is closed.
    /// </summary>
    bool _weekflag = false;
    /// <summary>
    /// 本周挑战任务是否开启
    /// </summary>
    public bool weekflag
    {
        set
        {
            _weekflag = value;
        }
        get
        {
            return _weekflag;
        }
    }
    /// <summary>
    /// Weekly progress from the last getWeekLevel call, which ReFreshForFB uses to carry progress
    /// over when the snapshot is reset.
    /// </summary>
    int weeklevelforFb = 0;

    #region Rreach_101
    /// <summary>
    /// 到达
    /// </summary>
    public int getTaskLevel
    {
        get
        {
            return PlayerPrefs.GetInt(ReachLevel);
        }
    }

    /// <summary>
    /// 本关卡数
    /// </summary>
    int levelTotal
    {
        // Current level progress, read from the first FinishnumArr key; it is also the base for
        // weekly progress.
        get
        {
            return PlayerPrefs.GetInt(ShareClass.FinishnumArr[0]);
        }
    }
    #endregion
    #region CollectTree_102
    /// <summary>
    /// 收集树木
    /// </summary>
    public int getTaskTree
    {
        get
        {
            return PlayerPrefs.GetInt(CollectTree);
        }
    }
    /// <summary>
    /// 树木
    /// </summary>
    int TotalCollectTree
    {
        get
        {
            return suye.getTreeNum();
        }
    }
    #endregion
    #region Letter_Frequency_105
    /// <summary> 
    /// 任务奖励本目标
    /// </summary>
    int getTaskSpent
    {
        get
        {
            return PlayerPrefs.GetInt(CoinsCost);
        }
    }
    /// <summary>
    /// 总共消耗
    /// </summary>
    public int TotalCoinsCost
    {
        // Writes are dropped unless the language index is 0 and quests are active. Reaching the
        // stored target raises ReceiveEvent, then the value is saved and a tier report may be
        // sent.
        set
        {
            if (ShareClass.languageNow != 0)
                return;
            if (!NewCelue.single.questActive())
                return;
            if (value >= getTaskSpent)
                Receiveflag = true;
            PlayerPrefs.SetInt(CoinsCostTotal, value);
            reportCoinfunc();
        }
        get
        {
            return PlayerPrefs.GetInt(CoinsCostTotal);
        }
    }
    #endregion
    #region Letter_Frequency_106
    /// <summary>
    /// 抓住青蛙
    /// </summary>
    public int GetTaskFrog
    {
        get { return PlayerPrefs.GetInt(CatchFrog); }
    }

    public int FrogTotal
    {
        // Same guard and order as TotalCoinsCost: language 0 and active quests, receive check,
        // save, then tier report.
        set
        {
            if (ShareClass.languageNow != 0)
                return;
            if (!NewCelue.single.questActive())
                return;
            if (value >= GetTaskFrog)
                Receiveflag = true;
            PlayerPrefs.SetInt(CatchFrogTotal, value);
            reportfrogfuc();
        }

        get { return PlayerPrefs.GetInt(CatchFrogTotal); }
    }
    #endregion
    #region Letter_Frequency_002
    public int getTaskLetter
    {
        get
        {
            return PlayerPrefs.GetInt(useLetterFrequency);
        }
    }

    public int TotalLetter
    {
        get
        {
            return PlayerPrefs.GetInt(useLetterFrequencyTotal);
        }

        // Same guard and order as TotalCoinsCost, reporting under the letter quest id.
        set
        {
            if (ShareClass.languageNow != 0)
                return;
            if (!NewCelue.single.questActive())
                return;
            if (value >= getTaskLetter)
                Receiveflag = true;
            PlayerPrefs.SetInt(useLetterFrequencyTotal, value);
            reportletterfuc();
        }
    }
    #endregion
    #region Daily_Challenge_105
    public int GetTaskDaily
    {
        get { return PlayerPrefs.GetInt(ClearDailyChallenge); }
    }
    public int TotalDaily
    {
        get
        {
            return PlayerPrefs.GetInt(ClearDailyChallengeTotal);
        }
        // Unlike the other counters, this setter does not check the language.
        set
        {
            if (!NewCelue.single.questActive())
                return;
            if (value >= GetTaskDaily)
                Receiveflag = true;
            PlayerPrefs.SetInt(ClearDailyChallengeTotal, value);
            reportdailyfuc();
        }
    }

    #endregion

    #region 周任务单独  奇怪
    /// <summary>
    /// Reward for each quest's current target. Most coin functions also write that quest's Grade
    /// field, so call this before Gride for the same quest to get a current grade.
    /// </summary>
    public int Getcoin(Quest q)
    {
        switch (q)
        {

            case Quest.Weeklevel:
                return 100;
            case Quest.Level:
                return GetlevelCoin();
            case Quest.Tree:
                return GetTreeCoin();
            case Quest.Coin:
                return getTaskSpentcoin();
            case Quest.Frog:
                return getFrogCoin();
            case Quest.Letter_Frequency:
                return getLetterCoin();
            case Quest.Daily_Challenge:
                return GetDailyCoin();
            default:
                return 0;
        }
    }
    /// <summary>
    /// 获取当前系列任务目标
    /// </summary>
    public int GetTaskNum(Quest q)
    {
        // A result of -1 means there is no further target: either all tiers are passed or the
        // weekend quest is closed.
        switch (q)
        {

            case Quest.Weeklevel:
                return getTaskWeek();
            case Quest.Level:
                return getTaskLevel;
            case Quest.Tree:
                return getTaskTree;
            case Quest.Coin:
                return getTaskSpent;
            case Quest.Frog:
                return GetTaskFrog;
            case Quest.Letter_Frequency:
                return getTaskLetter;
            case Quest.Daily_Challenge:
                return GetTaskDaily;
            default:
                return 0;
        }
    }

    /// <summary>
    /// 获取当前系列已经数量
    /// </summary>
    public int getTotal(Quest q)
    {
        // Weeklevel progress goes through getWeekLevel, which can also raise ReceiveEvent.
        switch (q)
        {

            case Quest.Weeklevel:
                return getWeekLevel();
            case Quest.Level:
                return levelTotal;
            case Quest.Tree:
                return TotalCollectTree;
            case Quest.Coin:
                return TotalCoinsCost;
            case Quest.Frog:
                return FrogTotal;
            case Quest.Letter_Frequency:
                return TotalLetter;
            case Quest.Daily_Challenge:
                return TotalDaily;
            default:
                return 0;
        }
    }

    /// <summary>
    /// 一个任务系列，玩家拿到自己想要的 刷新
    /// </summary>
    public int ReFresh(Quest q)
    {
        // Moves a claimed quest on to its next target and returns that target.
        switch (q)
        {
            case Quest.Weeklevel:
                // Closes the weekend quest by moving its start date two days on. A quest started
                // on Saturday is dated Monday, so initWeek on Sunday finds today earlier than that
                // date and returns before reopening it. The claim count also rises by one.
                string Freshtime = PlayerPrefs.GetString(WeekendQuestdaily);
                DateTime start = Convert.ToDateTime(Freshtime);
                start = start.AddDays(2);
                weekflag = false;
                PlayerPrefs.SetString(WeekendQuestdaily, start.ToShortDateString());
                int grade = PlayerPrefs.GetInt(WeekendQuestGrade);
                PlayerPrefs.SetInt(WeekendQuestGrade, grade + 1);
                return -1;
            case Quest.Level:
                return setReachLevel();
            case Quest.Tree:
                return setCollectTree();
            case Quest.Coin:
                return setSpentCoin();
            case Quest.Frog:
                return setCatchfrogs();
            case Quest.Letter_Frequency:
                return setLetterFrequency();
            case Quest.Daily_Challenge:
                return setDailyChallenge();
            default:
                return 0;
        }
    }
    /// <summary>
    /// 等级   1   2  3  4 5      6  7  8  9 10  呼吸灯下方的会消失 序列是对应这个等级id
    /// </summary>
    public int Gride(Quest q)
    {
        // Returns the Grade fields as the coin functions last set them.
        switch (q)
        {
            case Quest.Weeklevel:
                int grade = PlayerPrefs.GetInt(WeekendQuestGrade);
                return grade;
            case Quest.Level:
                return GradeLevel;
            case Quest.Tree:
                return GradeTree;
            case Quest.Coin:
                return GradeCoin;
            case Quest.Frog:
                return Gradefrog;
            case Quest.Letter_Frequency:
                return GradeLetter;
            case Quest.Daily_Challenge:
                return GradeDaily;
            default:
                return 0;
        }

    }

    #endregion
    /// <summary>
    /// levelarr and treeArr list their targets in rising order; levelCoinarr holds the coin reward
    /// at the same index as levelarr.
    /// </summary>
    private int[] levelarr = new int[] { 30, 80, 150, 250, 400, 600, 800, 1000, 1400, 1900 };
    private int[] levelCoinarr = new int[] { 10, 20, 30, 40, 50, 100, 150, 200, 250, 300 };
    private int[] treeArr = new int[] { 150, 350, 650, 1400, 3000, 4000, 6000, 9000, 12000, 15000 };
    /// <summary>
    /// If quests are active the targets are created; otherwise the level, tree and weekly targets
    /// are deleted so that init rebuilds them later.
    /// </summary>
    public static taskInformation instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new taskInformation();
                if (NewCelue.single.questActive())
                {
                    _instance.init();
                }
                else
                {
                    _instance.clear();
                }
            }
            return _instance;

        }
    }
    /// <summary>
    /// Opens or closes the weekend quest for today, and starts a new one when a new weekend begins.
    /// DayOfWeek gives 0 for Sunday and 6 for Saturday.
    /// </summary>
    public void initWeek()
    {
        DateTime date_time = DateTime.Now;
        int index = (int)date_time.DayOfWeek;
        // With no stored date, start stays at MinValue, so the gap computed below is huge and a
        // new quest starts.
        DateTime start = DateTime.MinValue;
        weekflag = false;
        if (PlayerPrefs.HasKey(WeekendQuestdaily))
        {
            string Freshtime = PlayerPrefs.GetString(WeekendQuestdaily);
            start = Convert.ToDateTime(Freshtime);
            // A stored date later than today means ReFresh closed a claimed quest: the quest stays
            // closed and the red dot is cleared.
            if (date_time.Date < start.Date)
            {
                NewQuestflag = 0;
                return;
            }
        }
        if (index == 0 || index == 6)
        {
            int Weekday = (int)start.DayOfWeek;
            //获取时间差
            TimeSpan ts = date_time.Subtract(start);
            weekflag = true;
            // Within two days of a start that fell on Saturday or Sunday, this is the same weekend
            // and nothing changes; otherwise a new quest begins. For example, a Saturday start
            // checked on Sunday gives 1 day and weekday 6, so the quest continues.
            if (ts.Days <= 2)
            {
                switch (Weekday)
                {
                    case 0:break;
                    case 6:break;
                    default:
                        NewQuestflag = 1;
                        PlayerPrefs.SetString(WeekendQuestdaily, date_time.ToShortDateString());
                        // Deleting the total makes getTaskWeek record the current level as the
                        // snapshot and pick a new target.
                        PlayerPrefs.DeleteKey(WeekendQuesttotal);
                        getTaskWeek();
                        break;
                }
            }
            else
            {
                //新增小红点
                NewQuestflag = 1;
                PlayerPrefs.SetString(WeekendQuestdaily, date_time.ToShortDateString());
                PlayerPrefs.DeleteKey(WeekendQuesttotal);
                getTaskWeek();
            }
        }
        else
        {
            // On weekdays the red dot is cleared only once a weekend quest has existed.
            if (PlayerPrefs.HasKey(WeekendQuestdaily))
                NewQuestflag = 0;
        }
    }

    /// <summary>
    /// Levels cleared since the snapshot. For example, a snapshot of 200 gives a target of 40, and
    /// a current level of 245 gives 45, which meets it and raises ReceiveEvent.
    /// </summary>
    int getWeekLevel()
    {
        int weekNow = PlayerPrefs.GetInt(WeekendQuestLevel);
        weekNow = levelTotal - weekNow;
        if (getTaskWeek() > 0 && weekNow >= getTaskWeek())
        {
            Receiveflag = true;
        }
        weeklevelforFb = weekNow;
        return weekNow;
    }

    /// <summary>
    /// 本周任务目标
    /// </summary>
    /// <returns>-1 表示关闭</returns>
    public int getTaskWeek()
    {
        // The target is fixed the first time it is asked for in a weekend. It records the current
        // level as the snapshot and sets 50 levels below level 150, 40 below 500 and 30 otherwise,
        // reporting the target under quest id 0.
        if (!weekflag)
            return -1;
        int week = 0;
        if (!PlayerPrefs.HasKey(WeekendQuesttotal))
        {
            int level = levelTotal;
            PlayerPrefs.SetInt(WeekendQuestLevel, level);
            if (level < 150)
            {
                week = 50;
            }
            else if (level < 500)
            {
                week = 40;
            }
            else
            {
                week = 30;
            }
            StasticsReporter.ReportQuestReach(0, week);
            PlayerPrefs.SetInt(WeekendQuesttotal, week);
        }
        else
        {
            week = PlayerPrefs.GetInt(WeekendQuesttotal);
        }

        return week;
    }

    /// <summary>
    /// 重新清理数据
    /// </summary>
    void clear()
    {
        // Only the level, tree and weekly targets are removed; once ReachLevel is gone, init
        // rebuilds every target.
        PlayerPrefs.DeleteKey(ReachLevel);
        PlayerPrefs.DeleteKey(CollectTree);
        PlayerPrefs.DeleteKey(WeekendQuesttotal);
    }

    /// <summary>
    /// 初始化 所有的任务目标
    /// </summary>
    public void init()
    {
        // Targets are created only when ReachLevel is missing, so repeated calls keep existing
        // targets. The report fields are always reset to the tier of current progress, which is
        // the baseline the report functions compare against.
        if (!PlayerPrefs.HasKey(ReachLevel))
        {
            setReachLevel();
            setCollectTree();
            setSpentCoin();
            setCatchfrogs();
            setLetterFrequency();
            setDailyChallenge();
            NewQuestflag = 1;
        }
        reportLevel = levelTasknum(levelTotal);
        reportTree = treeTasknum(TotalCollectTree);
        reportCoin = coinTasknum(TotalCoinsCost);
        reportfrog = Frogtasknum(FrogTotal);
        reportLetter = letterTasknum(TotalLetter);
        reportdaily = dailyTasknum(TotalDaily);
    }

    /// <summary>
    /// 出现第二个选择 刷新
    /// </summary>
    public void ReFreshForFB()
    {
        // Rebuilds the level, tree and weekly targets from current progress. getTaskWeek records a
        // fresh snapshot at the current level.
        PlayerPrefs.DeleteKey(ReachLevel);
        PlayerPrefs.DeleteKey(CollectTree);
        PlayerPrefs.DeleteKey(WeekendQuesttotal);
        getTaskWeek();
        if (ShareClass.languageNow == 0)
        {
            setReachLevel();
            setCollectTree();
            reportLevel = levelTasknum(levelTotal);
            reportTree = treeTasknum(TotalCollectTree);
        }
        // Moves the snapshot back by the weekly progress last counted, so levels already cleared
        // this weekend still count.
        if (weekflag)
            PlayerPrefs.SetInt(WeekendQuestLevel, levelTotal - weeklevelforFb);
    }
    /// <summary>
    /// 刷新
    /// 到达1900关
    /// 收集树
    /// </summary>
    public bool ReceiveForLevel()
    {
        // Raises ReceiveEvent when the level target is met, or else when the tree target is met;
        // targets of -1 are skipped. Tier reports for both are sent afterwards.
        if (ShareClass.languageNow != 0)
            return false;
        bool isReceive = false;
        if (levelTotal >= getTaskLevel && getTaskLevel != -1)//到达关卡
        {
            Receiveflag = true;
        }
        else if (TotalCollectTree >= getTaskTree && getTaskTree != -1)//收集树
        {
            Receiveflag = true;
        }
        Reportlevelfunc();
        reportTreefunc();
        return isReceive;
    }

    /// <summary>
    /// Rechecks every quest and raises ReceiveEvent if any target is met. Assigning false hides
    /// nothing, so listeners are only ever switched on here.
    /// </summary>
    public void InspectReceive()
    {
        Receiveflag = false;
        getWeekLevel();
        if (ReceiveForLevel() || TotalCoinsCost >= getTaskSpent || FrogTotal >= GetTaskFrog || TotalLetter >= getTaskLetter || TotalDaily >= GetTaskDaily)
        {
            Receiveflag = true;
        }
        else
            Receiveflag = false;
    }

    /// <summary>
    /// 到达关卡
    /// </summary>
    int setReachLevel()
    {
        // Gives the next level tier above the stored target, or above the current level when none
        // is stored (GetInt gives 0). A stored 30 gives 80; with nothing stored and level 45 the
        // target is 80. At 1900 or above, or when -1 is stored, the result is -1.
        int num = PlayerPrefs.GetInt(ReachLevel);
        if (num == 0)
        {
            num = PlayerPrefs.GetInt(ShareClass.FinishnumArr[0]);
        }
        if (num >= 1900)
        {
            PlayerPrefs.SetInt(ReachLevel, -1);
            return -1;
        }
        num = levelTasknum(num);
        PlayerPrefs.SetInt(ReachLevel, num);
        return num;
    }
    /// <summary>
    /// Returns the first tier strictly above level: 80 gives 150, 1899 gives 1900, and 1900 or more
    /// gives -1.
    /// </summary>
    int levelTasknum(int level)
    {
        if (level == -1)
            return -1;
        for (int i = 0; i < levelarr.Length; i++)
        {
            if (level < levelarr[i])
            {
                return levelarr[i];
            }
        }
        return -1;
    }
    /// <summary>
    /// When progress reaches a higher tier than the baseline, the old baseline (the target just
    /// passed) is reported under quest id 1 and the baseline moves up. A baseline of 80 with the
    /// level reaching 80 gives tier 150, so 80 is reported. The tree, coin, frog, letter and daily
    /// versions follow this pattern with ids 2 to 6.
    /// </summary>
    void Reportlevelfunc()
    {
        int target = levelTasknum(levelTotal);
        if (target > reportLevel)
        {
            StasticsReporter.ReportQuestReach(1, reportLevel);
            reportLevel = target;
        }
    }
    /// <summary>
    /// Looks up the index of the stored target. A target of 250 is index 3, giving grade 3 and 40
    /// coins; a target not in the table, such as -1, gives -1.
    /// </summary>
    int GetlevelCoin()
    {
        int target = PlayerPrefs.GetInt(ReachLevel);
        for (int i = 0; i < levelarr.Length; i++)
        {
            if (target == levelarr[i])
            {
                GradeLevel = i;
                return levelCoinarr[i];
            }
        }
        return -1;
    }

    //收集树木
    int setCollectTree()
    {
        // Follows the setReachLevel scheme with a cap of 15000: with nothing stored and 500 trees,
        // the target is 650.
        int num = PlayerPrefs.GetInt(CollectTree);
        if (num == 0)
        {
            num = suye.getTreeNum();
        }
        if (num >= 15000)
        {
            num = -1;
        }
        else
        { 
            num = treeTasknum(num);
        }
        PlayerPrefs.SetInt(CollectTree, num);
        return num;
    }
    int treeTasknum(int tree)
    {
        if (tree == -1)
            return -1;
        for (int i = 0; i < treeArr.Length; i++)
        {
            if (tree < treeArr[i])
            {
                tree = treeArr[i];
                return tree;
            }
        }
        return -1;
    }
    private void reportTreefunc()
    {
        int target = treeTasknum(TotalCollectTree);
        if (target > reportTree)
        {
            StasticsReporter.ReportQuestReach(2, reportTree);
            reportTree = target;
        }
    }
    /// <summary>
    /// The reward grows by 10 per tier: a target of 1400 at index 3 gives 40 coins.
    /// </summary>
    public int GetTreeCoin()
    {
        int target = PlayerPrefs.GetInt(CollectTree);

        for (int i = 0; i < treeArr.Length; i++)
        {
            if (target == treeArr[i])
            {
                GradeTree = i;
                return (i) * 10 + 10;
            }
        }
        return -1;

    }
    //花费金币
    int setSpentCoin()
    {
        // Advances from the stored target rather than from coins spent; the first call, with 0
        // stored, gives 1000.
        int num = PlayerPrefs.GetInt(CoinsCost);
        num = coinTasknum(num);
        PlayerPrefs.SetInt(CoinsCost, num);
        return num;
    }
    /// <summary>
    /// Tiers are 1000, 2000 and 5000, then the next multiple of 10000 above: 5000 gives 10000 and
    /// 23000 gives 30000.
    /// </summary>
    int coinTasknum(int coin)
    {
        if (coin < 1000)
        {
            coin = 1000;
        }
        else if (coin < 2000)
        {
            coin = 2000;
        }
        else if (coin < 5000)
        {
            coin = 5000;
        }
        else
        {
            coin = coin / 10000 * 10000 + 10000;
        }
        return coin;
    }
    private void reportCoinfunc()
    {
        int target = coinTasknum(TotalCoinsCost);
        if (target > reportCoin)
        {
            StasticsReporter.ReportQuestReach(3, reportCoin);
            reportCoin = target;
        }
    }
    /// <summary>
    /// Targets 1000, 2000, 5000 and 10000 pay 10, 20, 20 and 50, and larger targets pay 100. The
    /// grade is 1 for 2000, 2 for 5000 (5000/2000), 3 for 10000 and num/10000+2 beyond that, so
    /// 20000 gives 4.
    /// </summary>
    int getTaskSpentcoin()
    {
        int num = PlayerPrefs.GetInt(CoinsCost);
        if (num == 1000)
        {
            return 10;
        }
        else if (num == 2000 || num == 5000)
        {
            GradeCoin = num / 2000;
            return 20;
        }
        else if (num == 10000)
        {
            GradeCoin = 3;
            return 50;
        }
        else
        {
            GradeCoin = num / 10000 + 2;
            return 100;
        }
    }
    //抓住青蛙
    int setCatchfrogs()
    {
        int num = PlayerPrefs.GetInt(CatchFrog);
        num = Frogtasknum(num);
        PlayerPrefs.SetInt(CatchFrog, num);
        return num;
    }
    /// <summary>
    /// Steps by 5 below 10, by 20 below 60, then by 50, so targets run 5, 10, 20, 40, 60, 100, 150.
    /// </summary>
    int Frogtasknum(int frog)
    {
        if (frog < 10)
        {
            frog = frog / 5 * 5 + 5;
        }
        else if (frog < 60)
        {
            frog = frog / 20 * 20 + 20;
        }
        else
        {
            frog = frog / 50 * 50 + 50;
        }
        return frog;
    }
    private void reportfrogfuc()
    {
        int target = Frogtasknum(FrogTotal);
        if (target > reportfrog)
        {
            StasticsReporter.ReportQuestReach(4, reportfrog);
            reportfrog = target;
        }
    }
    /// <summary>
    /// Targets 5 and 10 pay 10 with grades 0 and 1. Targets 20, 40 and 60 pay 20, 25 and 30 with
    /// grades 2 to 4. Targets 100, 150 and 200 pay 35, 40 and 45 with grades 5 to 7. From 250 the
    /// reward is 50.
    /// </summary>
    int getFrogCoin()
    {
        int num = PlayerPrefs.GetInt(CatchFrog);
        if (num < 20)
        {
            Gradefrog = num / 5 - 1;
            return 10;
        }
        else if (num < 100)
        {
            Gradefrog = num / 20 + 1;
            return (num / 20) * 5 + 15;
        }
        else if (num < 250)
        {
            Gradefrog = num / 50 + 3;
            return (num / 50) * 5 + 25;
        }
        else
        {
            Gradefrog = num / 50 + 3;
            return 50;
        }
    }
    //用字母
    int setLetterFrequency()
    {
        int num = PlayerPrefs.GetInt(useLetterFrequency);
        num = letterTasknum(num);
        PlayerPrefs.SetInt(useLetterFrequency, num);
        return num;
    }
    /// <summary>
    /// Targets run 5, 10, 20, 50, then steps of 40 up to 200, then steps of 50: 50 gives 80 and 200
    /// gives 250.
    /// </summary>
    int letterTasknum(int letter)
    {
        if (letter < 10)
        {
            letter = letter / 5 * 5 + 5;
        }
        else if (letter < 20)
        {
            letter = 20;
        }
        else if (letter < 50)
        {
            letter = 50;
        }
        else if (letter < 200)
        {
            letter = letter / 40 * 40 + 40;
        }
        else
        {
            letter = letter / 50 * 50 + 50;
        }
        return letter;
    }
    private void reportletterfuc()
    {
        int target = letterTasknum(TotalLetter);
        if (target > reportLetter)
        {
            StasticsReporter.ReportQuestReach(5, reportLetter);
            reportLetter = target;
        }

    }
    /// <summary>
    /// Targets 5 and 10 pay 20 and 25, and 20 pays 30. Targets 50 to 200 pay 50 with grade
    /// num/40+2, so 80 gives grade 4. From 250 the reward is 100.
    /// </summary>
    int getLetterCoin()
    {
        int num = PlayerPrefs.GetInt(useLetterFrequency);
        if (num < 20)
        {
            GradeLetter = num / 5 - 1;
            return num / 5 * 5 + 15;
        }
        else if (num == 20)
        {
            GradeLetter = 2;
            return 30;
        }
        else if (num < 250)
        {
            GradeLetter = num / 40 + 2;
            return 50;
        }
        else
        {
            GradeLetter = num / 50 + 3;
            return 100;
        }
    }
    //每日挑战

    int setDailyChallenge()
    {
        int num = PlayerPrefs.GetInt(ClearDailyChallenge);
        num = dailyTasknum(num);
        PlayerPrefs.SetInt(ClearDailyChallenge, num);
        return num;
    }
    /// <summary>
    /// Returns the next multiple of 5 strictly above: 0 gives 5, 5 gives 10, 7 gives 10.
    /// </summary>
    int dailyTasknum(int daily)
    {
        daily = daily / 5 * 5 + 5;
        return daily;
    }
    private void reportdailyfuc()
    {
        int target = dailyTasknum(TotalDaily);
        if (target > reportdaily)
        {
            StasticsReporter.ReportQuestReach(6, reportdaily);
            reportdaily = target;
        }
    }
    /// <summary>
    /// Target 5 pays 20 and each further 5 adds 5, capped at 50 from target 35; the grade is
    /// num/5-1.
    /// </summary>
    int GetDailyCoin()
    {
        int num = PlayerPrefs.GetInt(ClearDailyChallenge);
        int coins = num / 5 * 5 + 15;
        coins = coins <= 50 ? coins : 50;
        GradeDaily = num / 5 - 1;
        return coins;
    }
    /// <summary>
    /// The report fields hold the tier last reported and are set by init. The Grade fields are
    /// written by the coin functions and read by Gride.
    /// </summary>
    int reportLevel = 0;
    int GradeLevel = 0;
    int reportTree = 0;
    int GradeTree = 0;
    int reportCoin = 0;
    int GradeCoin = 0;
    int reportfrog = 0;
    int Gradefrog = 0;
    int reportLetter = 0;
    int GradeLetter = 0;
    int reportdaily = 0;
    int GradeDaily = 0;
}

/// <summary>
/// Quest button: shows the red dot when a new quest is flagged, and lights the ying highlight (plus
/// the effect, when present) when ReceiveEvent fires.
/// </summary>
public class taskbtnParent : MonoBehaviour
{
    public GameObject ying;
    public GameObject dian;
    bool _active;
    int index;
    GameObject Effect;
    GameObject lizi;
    Transform parent;
    /// <summary>
    /// Setting Active also toggles the highlight object and the optional effect.
    /// </summary>
    bool Active
    {
        get
        {
            return _active;
        }
        set
        {
            _active = value;
            ying.SetActive(value);
            if (null != Effect)
                Effect.SetActive(value);
        }
    }
    /// <summary>
    /// Hides the button for a non-zero language, for the day game, or when quests are inactive.
    /// </summary>
    void Awake()
    {
        if (ShareClass.languageNow != 0 || ShareClass.isDayGame || !NewCelue.single.questActive())
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so the first init runs before the handlers are
    /// subscribed; the InspectReceive call here repeats the check so a met target lights the
    /// highlight. The saved parent and sibling index let button put the button back.
    /// </summary>
    void Start()
    {
        Transform tra = transform.Find("EffectObject");
        if (null != tra)
        {
            Effect = tra.gameObject;
            lizi = transform.Find("EffectObject/lizi").gameObject;
            // Subscribed only when the effect exists; OnDestroy checks lizi to match this.
            ShareClass.zhepanlEvent += zheSet;
        }
        taskInformation.instance.ReceiveEvent += yingactive;
        taskInformation.instance.RefreshEvent += init;
        taskInformation.instance.InspectReceive();

        index = transform.GetSiblingIndex();
        parent = transform.parent;
    }
    /// <summary>
    /// Hides the particle object while the overlay flag is true.
    /// </summary>
    void zheSet(bool flag)
    {
        lizi.SetActive(!flag);
    }
    void OnEnable()
    {
        if (!NewCelue.single.questActive())
        {
            this.gameObject.SetActive(false);
            return;
        }
        init();
    }
    /// <summary>
    /// Refreshes targets and weekend state, then clears the highlight before InspectReceive, so it
    /// lights again only if a target is still met. The dot flag is read after initWeek, which may
    /// set or clear it.
    /// </summary>
    protected virtual void init()
    {
        taskInformation.instance.init();
        taskInformation.instance.initWeek();

        bool flag = taskInformation.instance.NewQuestflag == 1;
        Active = false;
        taskInformation.instance.InspectReceive();



        dian.SetActive(flag);
        if (!ShareClass.isQuest)
        {
            this.gameObject.SetActive(false);
        }

    }
    void yingactive()
    {
        if (Active)
            return;
        Active = true;
    }
    void OnDestroy()
    {
        taskInformation.instance.ReceiveEvent -= yingactive;
        taskInformation.instance.RefreshEvent -= init;
        if (null != lizi)
            ShareClass.zhepanlEvent -= zheSet;
    }
    /// <summary>
    /// If the overlay panel is showing, the button returns to its saved parent and position and the
    /// overlay is hidden before the quest panel opens.
    /// </summary>
    public void button()
    {
        PlaySound.Psound.playsound(0);
        if (ShareClass.zhepanl.activeSelf)
        {
            transform.SetParent(parent);
            transform.SetSiblingIndex(index);
            ShareClass.zhepanlset(false);
        }
        Taskcontrol.Open();
    }
}

public class themeTaskbtn : taskbtnParent
{
    public Sprite[] im;
    /// <summary>
    /// Runs after base.init because initWeek sets weekflag there. im[0] to im[2] are used normally
    /// and im[3] to im[5] while the weekend quest is open, so im needs at least six entries.
    /// </summary>
    protected override void init()
    {
        base.init();
        Button btn = transform.GetComponent<Button>();
        SpriteState states = new SpriteState();
        if (!taskInformation.instance.weekflag)
        {

            btn.GetComponent<Image>().sprite = im[0];
            states.highlightedSprite = im[0];
            states.pressedSprite = im[1];
            states.disabledSprite = im[0];
            btn.spriteState = states;
            ying.GetComponent<Image>().sprite = im[2];
        }
        else
        {
            btn.GetComponent<Image>().sprite = im[3];
            states.highlightedSprite = im[3];
            states.pressedSprite = im[4];
            states.disabledSprite = im[3];
            btn.spriteState = states;
            ying.GetComponent<Image>().sprite = im[5];
        }
    }

}
