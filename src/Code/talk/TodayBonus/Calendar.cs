/*
 * Keeps a per-month record of daily entries as JSON in the app's persistent data folder, tracking
 * the earliest stored month, the month being browsed and the present month. init must run before
 * anything else: it loads or creates the calendar, rebuilds the list of months holding Getxing
 * entries and settles the current date. Browsing moves Current and looks up or builds that month,
 * GetDayNow records today and Save writes everything back. Points hold the year in x and the month
 * in y.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.IO;

public class DailySave
{
    /// <summary>
    /// now is the present month, Current is the month being browsed, and first is the earliest
    /// known month.
    /// </summary>
    static point now;
    static point Current;
    static point first;
    /// <summary>
    /// datenow is the later of the stored NewestDate and today, while PreviousDate keeps the stored
    /// value.
    /// </summary>
    static System.DateTime datenow;
    static System.DateTime PreviousDate;
    static MonthBean _CurrentMonth;
    static string path = Application.persistentDataPath + "/CalendarJson";
    /// <summary>
    /// Holds months whose Getxing list is non-empty, in stored order, plus any months added by
    /// setCoinmonth.
    /// </summary>
    static List<point> CoinMonth = new List<point>();
    static Calendar cnow = null;
   
    public static point Getnow
    {
        get
        {
            return now;
        }
    }
    public static point GetCurrent
    {
        get
        {
            return Current;
        }
    }
    public static point Getfirst
    {
        get
        {
            return first;
        }
    }
    public static int GetNowDay
    {
        get
        {
            return datenow.Day;
        }
    }

    static void readjson()
    {
        string str = string.Empty;
        if (File.Exists(path))
        {
            str = File.ReadAllText(path);
        }
        if (!string.IsNullOrEmpty(str))
        {
            cnow = JsonUtility.FromJson<Calendar>(str);
        }
    }

    public static MonthBean GetCurrentMonth
    {
        get
        {
            return _CurrentMonth;
        }
    }
    static string[] monthname = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
    public static void init()
    {
        readjson();
        int y, m;
        y = System.DateTime.Now.Year;
        m= System.DateTime.Now.Month;

        if (cnow == null)
        {
            cnow = new Calendar();
            cnow.Years = new List<YearBean>();
            point np = new point(y, m);
            first = np;
            Current = np;
            now = np;
            CreatNewYear();
            cnow.NewestDate = System.DateTime.Now.ToShortDateString();
        }
        else
        {
            CoinMonth.Clear();
            foreach (YearBean year in cnow.Years)//get CoinMonth
            {
                foreach (MonthBean month in year.Months)
                {
                    if (month.Getxing.Count > 0)
                    {
                        CoinMonth.Add(new point(year.yearNum, month.MonthNum));
                    }
                }
            }
            YearBean startyear = cnow.Years[0];
            MonthBean startmonth = startyear.Months[0];
            first = new point(startyear.yearNum, startmonth.MonthNum);

            // Current starts at the last stored month. If the clock is past it, Current moves up
            // to the present month. Otherwise now is pulled back to it, so now is never earlier
            // than the last stored month.
            YearBean years = cnow.Years[cnow.Years.Count - 1];
            MonthBean month1 = years.Months[years.Months.Count - 1];
            now = new point(y, m);
            Current = new point(years.yearNum, month1.MonthNum);
            if (Current < now)
            {
                Current = now;

            }
            else
            {
                now = Current;
            }
            initCurrent();
        }
        PreviousDate= datenow = Convert.ToDateTime(cnow.NewestDate);
        if (datenow.Date < System.DateTime.Now.Date)
        {
            datenow = System.DateTime.Now.Date;
            cnow.NewestDate = System.DateTime.Now.ToShortDateString();
        }
    }
    /// <summary>
    /// Returns the xing of the last stored day, but only when date equals the stored date. It
    /// returns 4 when the dates differ or no earlier day exists. If the current month has no days
    /// yet, it reads the month before the last stored one, which may be the final month of the
    /// previous stored year.
    /// </summary>
    public static int PreviousDay(System.DateTime date)
    {
        if (date != PreviousDate)
            return 4;
        int monthnum = _CurrentMonth.Days.Count;
        DayBean db =null;
        if (monthnum > 0)
        {
            db = _CurrentMonth.Days[monthnum - 1];

        }
        else
        {
            YearBean year = cnow.Years[cnow.Years.Count - 1];
            int monthnumber = year.Months.Count;
            if (monthnumber > 1)
            {
                monthnumber -= 2;
            }
            else
            {
                int yearnum = cnow.Years.Count;
                if (yearnum < 2)
                    return 4;
                year = cnow.Years[cnow.Years.Count - 2];
                monthnumber = year.Months.Count - 1;
            }
            MonthBean mouth = year.Months[monthnumber];
            monthnum = mouth.Days.Count - 1;
            if (monthnum < 0)
                return 4;
            db = mouth.Days[monthnum];
        }
        return db.xing;
    }
    public static bool MoveMonth(int n,bool btn = true)
    {
        // When btn is true and the nearest coin month lies in the direction of the step, the call
        // jumps straight to that month instead of moving by one.
        int coinDirection = getCoinmonth();
        if (coinDirection == n && coinDirection != 0&&btn!=false)
        {
            Current = CoinMonth[0];
        }
        else
        {
            currentadd(n);
             
        }
        initCurrent();
        // Returns false when the move lands on the first or the present month.
        if (Current == first||Current==now)
            return false;
        return true;
       
    }

    /// <summary>
    /// Expects n of -1 or +1, since only months 0 and 13 are wrapped. For example, month 12 plus 1
    /// gives 13, which becomes month 1 of the next year.
    /// </summary>
    static void currentadd(int n)
    {
        Current.y += n;
        if (Current.y == 0)
        {
            Current.x -= 1;
            Current.y = 12;
        }
        else if (Current.y == 13)
        {
            Current.x += 1;
            Current.y = 1;
        }
    }
    public static void removeCoinmonth()
    {
        CoinMonth.Remove(Current);
    }

    public static int getCoinmonth()
    {
        if (CoinMonth.Count == 0)
            return 0;
        // Returns -1 when the first coin month is earlier than Current, 1 when it is later, and 0
        // when there is none or it is the same month.
        if (CoinMonth[0] < Current)
            return -1;
        if (CoinMonth[0] > Current)
            return 1;
        return 0;
    }
    public static bool haveCoinmonth()
    {
        return !(CoinMonth.Count == 0);
    }
    public static void resetCurrent()
    {
        if (Current != now)
        {
            Current = now;
            initCurrent();
        }
    }

    /// <summary>
    /// Points _CurrentMonth at the stored month for Current, or builds one. A missing present month
    /// is stored, inside a new year if its year is absent. A missing past or future month is built
    /// without being added to any year, so viewing it leaves the saved data unchanged. first moves
    /// back when an unstored earlier month is looked up.
    /// </summary>
    static void initCurrent()
    {
        bool isEnd = false;
        YearBean curyear = null;
        foreach (YearBean year in cnow.Years)
        {
            if (year.yearNum == Current.x)
            {
                foreach (MonthBean month in year.Months)
                {
                    if (month.MonthNum == Current.y)
                    {
                        _CurrentMonth = month;
                        return;
                    }
                }
                isEnd = true;
                curyear = year;
            }
            if (isEnd)
                break;
        }
        if (Current < first)
        {
            first = Current;
        }
        if (Current == now)
        {
            if (curyear == null && Current == now)
            {
                CreatNewYear();
            }
            else
            {
                CreatNewMonth(curyear);
            }
        }
        else
        {
            CreatNewMonth();
        }

    }


    static void CreatNewYear()
    {
        YearBean year = new YearBean();
        year.yearNum = Current.x;
        year.Months = new List<MonthBean>();
        cnow.Years.Add(year);
        CreatNewMonth(year);
    }
    static void CreatNewMonth(YearBean year = null)
    {
        MonthBean newmonth = new MonthBean();
        newmonth.Days = new List<DayBean>();
        newmonth.Getxing = new List<int>();
        newmonth.MonthNum = Current.y;
        if (year != null)
            year.Months.Add(newmonth);
        _CurrentMonth = newmonth;
    }

    public static DayBean GetDayNow()
    {
        // Treats the last stored month as today's month. It appends a day entry with xing 0 when
        // the last entry belongs to another day, so a last entry on day 5 with datenow on day 6
        // adds day 6.
        int yearindex = cnow.Years.Count - 1;
        int monthindex = cnow.Years[yearindex].Months.Count - 1;
        List<DayBean> dbs = cnow.Years[yearindex].Months[monthindex].Days;
        
        DayBean db = null;
        if (dbs.Count > 0)
        {
            db = dbs[dbs.Count - 1];
        }
        if (db == null || db.Day != datenow.Day)
        {
            db = new DayBean();
            db.Day = datenow.Day;
            db.xing = 0;  
            dbs.Add(db);
        }
        return db;
    }
    public static void setCoinmonth()
    {
        if (!CoinMonth.Contains(now))
            CoinMonth.Add(now);
    }


    public static void Save()
    {
        string json = JsonUtility.ToJson(cnow);
        File.WriteAllText(path, json);
    }
    public static void clear()
    {
        // Only the file is removed, and the calendar held in memory stays until init runs again.
        File.Delete(path);
    }

    public static int CompareNew(int day)
    {
        // Returns -1 whenever a month other than the present one is being browsed. Otherwise the
        // sign tells whether the given day of that month falls before, on or after datenow.
        if (now != Current)
            return -1;
        System.DateTime date1 = Convert.ToDateTime(string.Format("{0}-{1}-{2}", Current.x, Current.y, day));
        return System.DateTime.Compare(date1, datenow);
    }

    public static string monthStr()
    {       
        // Month 1 maps to index 0, so Current.y must lie between 1 and 12.
        return monthname[Current.y-1];
    }
}
/// <summary>
/// These are the serialisable shapes JsonUtility reads and writes, and NewestDate holds a short
/// date string.
/// </summary>
[System.Serializable]
public class Calendar
{
    public List<YearBean> Years;
    public string NewestDate;
}
[System.Serializable]
public class YearBean
{
    public int yearNum;
    public List<MonthBean> Months;
}

[System.Serializable]
public class MonthBean
{
    public int MonthNum;
    public List<DayBean> Days;
    public List<int> Getxing;
}
[System.Serializable]
public class DayBean
{
    public int Day;
    public int xing;
}
