/*
 * Works out from a stored short date string whether a daily reward is due and how many days have
 * passed, and if so preloads the box7 resource. Open then stamps today's date, reports the active
 * day and shows box7. isdadly has to run before Open, because load sets the static name that Open
 * passes to GlobalandTimeRemove.
 */
using System;
using UnityEngine;

public class Daily
{
    static string name;
    public Daily()
    {
    }

    public static void isdadly()
    {
        if (!PlayerPrefs.HasKey("date"))
        {//无时间数据，说明没抽奖过
            dailytype = 1;//抽奖
        }
        else
        {
            //获取现在的时间
            string nowdatestr;
            DateTime nowdate = DateTime.Now;
            nowdatestr = nowdate.ToShortDateString();
            //老时间
            string oldtm = PlayerPrefs.GetString("date");
            DateTime olddate = Convert.ToDateTime(oldtm);
            //求时间差天数
            DateTime curdate = Convert.ToDateTime(nowdatestr);
            // Both dates are rebuilt from short date strings, so the difference is in whole
            // calendar days: a date stored yesterday gives 1, and the same day or a later stored
            // date gives 0 or less, which is clamped to 0.
            TimeSpan sp = curdate - olddate;
            if (sp.Days <= 0)
            {
                dailytype = 0;
            }
            else {
                dailytype = sp.Days;
            }
        }
        if (dailytype != 0)
        {//不为0才有抽奖活动
            load();
        }
    }
    //load资源
    public static void load()
    {
        int dtme = PlayerPrefs.GetInt("dailytype4_7");
        { name = "box7"; }
        PreLoading.instance.GlobalandTimeAdd(name);

    }

        /// <summary>
        /// Stays -1 until isdadly runs; 0 means nothing is due, and a positive value is the number
        /// of days since the last Open.
        /// </summary>
        public static int dailytype = -1;
    public static void Open()
    {
        dailytype = 0;//重置0
        PlayerPrefs.SetString("date", DateTime.Now.ToShortDateString());// 当前日期
        StasticsReporter.reportDailyActiveDays(); //数量统计登录时间
        {
            int dtme = PlayerPrefs.GetInt("dailytype4_7");
            {
                tanchuang.CreatPrefabsForName("box7");
            }
            PreLoading.instance.GlobalandTimeRemove(name);
        }
    }

}
