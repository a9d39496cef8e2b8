using UnityEngine;
using UnityEngine.UI;

//每日挑战完成一关：当天记一颗星(日历和月奖励)，三关没完下一关，完了回日历
public class dailyfinish : tanchuang
{
    public Text title;
    static int solved;

    void Start()
    {
        title.text = string.Format("DAILY CHALLENGE - {0}/3", solved);
    }

    public static void Open()
    {
        solved = PlayerPrefs.GetInt(ShareClass.DAILYDATELEVEL);
        if (solved == 3)
        {//当天挑战完成：任务计数
            taskInformation.instance.TotalDaily += 1;
        }
        DailySave.resetCurrent();
        MonthBean m = DailySave.GetCurrentMonth;
        int before = 0;
        foreach (DayBean d in m.Days)
        {
            before += d.xing;
        }
        DayBean day = DailySave.GetDayNow();
        int after = before - day.xing + solved;
        day.xing = solved;
        for (int i = 0; i < DailyReward.c.Length; i++)
        {
            if (before < DailyReward.c[i] && after >= DailyReward.c[i])
            {//月奖励可领
                m.Getxing.Add(i);
                DailySave.setCoinmonth();
            }
        }
        DailySave.Save();
        CreatPrefabsForName("dailyfinish");
    }

    public void next()
    {
        PlaySound.Psound.playsound(0);
        if (solved < 3)
        {
            backAction(transform);
            return;
        }
        PreLoading.instance.loadScene(ShareClass.Theme == 0 ? "OldDailySence" : "DailySence");
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        GameScene.single.sucClear();
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        next();
    }
}
