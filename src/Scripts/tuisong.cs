/*
 * Schedules local notifications when the app pauses or is destroyed, and removes the floating
 * Android notification view on resume. Every 600 seconds it reruns the daily offer and lucky-draw
 * checks. It also keeps a stored "giftday" date, pushed forward by NewCelue.giftday days.
 */
using UnityEngine;
using System;
using Assets.SimpleAndroidNotifications;

public class tuisong : MonoBehaviour
{
    public static string tui_word;
    string[] nbody = new string[3]{
        "Your daily bonus is ready! Come and get it !" ,
        "How about the word \"{0}\"?" ,
        "How's everything going? We prepared a huge gift for you! Come and get it!"
    };
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            sentNotice();
        }
        else
        {//推送
            scxuFou();
        }//推送
    }

    void Start()
    {
        // The first refresh runs 600 seconds after start, and each run schedules the next.
        Invoke("gengxcelue", 600f);
    }

    void gengxcelue()
    {
        chelue.teCelue();//礼包刷新
        Daily.isdadly();//抽奖刷新
        Invoke("gengxcelue", 600f);
    }

    public static void genxingGiftday()
    {
        DateTime date = DateTime.Now;
        // date30 is now plus NewCelue.giftday days; the stored date is only ever moved later,
        // never earlier.
        DateTime date30 = date.AddDays(NewCelue.giftday);
        if (!PlayerPrefs.HasKey("giftday"))//是否到期
        {
            // Example: a stored lbanben of 3.9 gives about 0.1, which is above 0.09, so no first
            // giftday is written; 3.8 gives 0 and writes it.
            if (PlayerPrefs.GetFloat("lbanben") - 3.8f > 0.09f)
            {
                return;
            }

            string date30str = date30.ToShortDateString();
            PlayerPrefs.SetString("giftday", date30str);
        }
        else
        {//防止用户玩耍久，导致礼包消失
            string tm = PlayerPrefs.GetString("giftday");
            DateTime giftday = Convert.ToDateTime(tm);
            if (giftday.Date < date30.Date)
            {
                string date30str = date30.ToShortDateString();
                PlayerPrefs.SetString("giftday", date30str);
            }
        }
    }



    void sentNotice()
    {
       // Nothing is scheduled once finished levels exceed Guannum minus 5; otherwise existing
       // notifications are cancelled before new ones are sent.
       if(PlayerPrefs.GetInt(ShareClass.FINISHNUM) >  (ShareClass.Guannum -5) )
        {
            return;
        }
        NotificationManager.CancelAll();
        if (NewCelue.single != null)
        {
            NewCelue.single.sentNotice();//超时，自动返回，不触发onpausae，用sentnoce统一管理
        }
        genxingGiftday();
    }


    //更新推送====
    void scxuFou()
    {
        if (ShareClass.IfNotAndroid())
        {
            return;
        }
        AndroidJavaClass contentObject = new AndroidJavaClass("com.zb.notificationview.FloatNotificationManager");//调用哪个java文件
        contentObject.CallStatic("removeNotificationView");//调用那个方法
    }
    //推送更新====
    public static void send(int id, int type, string message, TimeSpan delay)
    {
        int theme = ShareClass.Theme;
        string start = Language.LanguageService.Instance.GetStringByKey("PLAY", string.Empty);//3.6
        // Themes above 1 are sent as 1, and the delay goes to Java as whole milliseconds.
        if (theme > 1)
            theme = 1;
        long delayTimeMillis = (long)delay.TotalMilliseconds;
        AndroidJavaClass contentObject = new AndroidJavaClass("com.zb.notificationview.FloatNotificationManager");//调用哪个java文件
        contentObject.CallStatic("send", id, type, message, start, delayTimeMillis, theme);//，调用哪个java方法
    }
    public static void notice(int id, TimeSpan dt, String value)
    {
        string title = "WordConnect";
        NotificationManager.SendWithAppIcon(dt, title, value, new Color(0, 0.6f, 1), NotificationIcon.Bell);
    }
        
    //应用杀掉，检测推送
    void OnDestroy()
    {
        sentNotice(); //注销时，判断是否
    }
}
