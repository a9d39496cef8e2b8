/*
 * Lays out one month of the daily calendar from the month selected in DailySave. init sizes and
 * places a grid of reusable day cells in Content, sets the height to fit the row count and may
 * scroll down one row. It then applies the star counts from the month's saved days. creat must run
 * before dayzt, because dayzt indexes the cell list that creat fills.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class CalendarPanl : MonoBehaviour
{
    public RectTransform dayItem;
    public Color[] textC;
    private List<dayItem> dayarr = new List<dayItem>();
    public RectTransform yuan;
    public RectTransform Content;
    public static int getxingnum;
    public void init()
    {
        Vector2 size = dayItem.sizeDelta;
        point p = DailySave.GetCurrent;

        int days = DateTime.DaysInMonth(p.x, p.y);
        int firstday;
        DateTime dt = Convert.ToDateTime(string.Format("{0}-{1}-1", p.x, p.y));
        // DayOfWeek counts Sunday as 0, so firstday is the column of day 1 in a Sunday-first grid.
        firstday = (int)(dt.DayOfWeek);

        //格子内容初始状态
        creat(days, firstday, size);

        //格子总行数
        int haveday = (firstday + days) / 7;
        // Rows are rounded up. For example, firstday 3 and 31 days gives 34 cells, 34 / 7 = 4 with
        // remainder 6, so 5 rows.
        haveday = (firstday + days) % 7 == 0 ? haveday : haveday + 1;
        //重置格子的高度
        Vector2 contsize = Content.sizeDelta;
        contsize.y = haveday * size.y;
        Content.sizeDelta = contsize;
        Content.anchoredPosition = Vector2.zero;

        if (haveday == 6&&DailySave.Getnow==DailySave.GetCurrent)
        {
            // With six rows, today's cell index (day - 1 + firstday) of 35 or more falls on the
            // sixth row. For example, firstday 6 and day 30 gives 35, so Content is shifted up one
            // cell height to keep today in view.
            if (DailySave.GetNowDay - 1 + firstday >= 35)
            {
                Content.anchoredPosition = new Vector2(0, size.y);

            }
        }
        dayzt();
    }
    void dayzt()
    {
        List<DayBean> daybeanarr = DailySave.GetCurrentMonth.Days;
        int length = daybeanarr.Count;
        for (int a = 0; a < length; a++)
        {
            DayBean d = daybeanarr[a];
            if (d.xing > 0)
            {
                // A day's number minus one is its cell index, matching creat, where cell a shows
                // day a + 1.
                dayarr[d.Day - 1].setxing(d.xing);
            }
        }
    }
    void creat(int days, int firstday, Vector2 size)
    {
        yuan.gameObject.SetActive(false);
        int have = dayarr.Count;
        for (int a = 0; a < days; a++)
        {
            dayItem day;
            RectTransform tran;
            // Existing cells are reused with their stars cleared. Only new cells get their number
            // set, since cell a always shows a + 1.
            if (a < have)
            {
                day = dayarr[a];
                tran = day.transform as RectTransform;
                day.setxing(0);
                tran.gameObject.SetActive(true);
            }
            else
            {
                tran = Instantiate(dayItem, Content);
                tran.localScale = Vector3.one;

                day = tran.GetComponent<dayItem>();
                day.setText((a + 1));

                dayarr.Add(day);
            }

            //重置格子的位置
            float posx = (firstday + a) % 7 * size.x;
            // The division is on ints, giving the row index before multiplying by the cell height.
            // The +10 is a fixed vertical offset.
            float posy = -(firstday + a) / 7 * size.y + 10;

            tran.anchoredPosition = new Vector3(posx, posy, 0);

            //检测格子类型（过去的已经到达的未来的）
            int l =  DailySave.CompareNew(a+1);
            // The comparison result is mapped to 0, 1 or 2 to pick a colour from textC, so textC
            // needs three entries. Only the 0 case shows and moves the yuan marker onto that cell.
            if (l < 0)
            {
                l = 0;
            }
            else if (l == 0)
            {
                l = 1;
                yuan.gameObject.SetActive(true);
                yuan.anchoredPosition = new Vector3(posx + 7, posy - 15, 0);
            }
            else
            {
                l = 2;
            }
            day.setColor(textC[l]);

        }
        // Cells left over from a longer month are hidden, not destroyed.
        for (int i = days; i < have; i++)
        {
            dayarr[i].gameObject.SetActive(false);
        }
    }
 
}
