/*
 * Runs a rewarded-video button with a cooldown countdown. The static AboutJili reads the deadline
 * saved under "Freetime", stores the seconds left in the shared static jilitime and decides
 * whether the button may show. FreeActor counts jilitime down once a second in timetext and then
 * flips adzt, which enables dia and shows the "Free Coins" label. Awake either hides the button
 * for good or subscribes to ShareClass.AdbtnEvent so each raise of that event re-runs the
 * visibility check, and jili handles the click.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Adbtn : MonoBehaviour
{
    public RectTransform Special;
    public Text timetext;
    bool ad;
    public Diamondbtn dia;
    int time;
    public static int jilitime;
    /// <summary>
    /// Setting this also sets dia.enable, so the button state and dia cannot drift apart; only true
    /// rewrites the label, and false leaves whatever the countdown last wrote.
    /// </summary>
    protected bool adzt
    {
        get { return ad; }
        set
        {
            if (value == true)
            {
                timetext.text = Language.LanguageService.Instance.GetStringByKey("Free Coins", string.Empty);
            }

            dia.enable = value;
            ad = value;
        }
    }

    void Awake()
    {
        // Both stored values must hold: a nonzero "hsales" and a "Totalcoin" of 500 or more.
        // Special then moves to this button's y so it fills the freed slot, and no event
        // subscription is made.
        if (PlayerPrefs.GetInt("hsales") != 0 && PlayerPrefs.GetInt("Totalcoin") >= 500)
        {
            gameObject.SetActive(false);
            RectTransform rect = transform as RectTransform;
            Vector2 vec = Special.anchoredPosition;
            vec.y = rect.anchoredPosition.y;
            Special.anchoredPosition = vec;
        }
        else
        {
            ShareClass.AdbtnEvent += ShareClass_AdbtnEvent;
            ShareClass_AdbtnEvent();
        }
    }

    private void ShareClass_AdbtnEvent()
    {
        jianc();
    }

    void jianc()
    {
        if (AboutJili())
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Each enable starts a fresh countdown from the jilitime value set by the latest AboutJili
        // call.
        StartCoroutine(FreeActor());
    }

    void OnApplicationPause(bool isPause)
    {
        // WaitForSeconds does not advance while the app is paused, so on resume the coroutine is
        // restarted to pick up the time left against the saved deadline.
        if (!isPause && AboutJili())
        {
            StopAllCoroutines();
            StartCoroutine(FreeActor());
        }
    }

    IEnumerator FreeActor()
    {
        if (jilitime != 0)
        {
            adzt = false;
            timetext.gameObject.SetActive(true);
        }

        time = jilitime;
        int m = 0;
        int s = 0;
        // For jilitime 125 the label reads 02:05, then 02:04, and after 125 one-second waits adzt
        // becomes true; for 0 the loop is skipped and the button is ready at once.
        while (time > 0)
        {
            m = time / 60;
            s = time % 60;
            timetext.text = string.Format("{0:00}:{1:00}", m, s);
            time--;
            yield return new WaitForSeconds(1f);
        }

        adzt = true;
    }

    public static bool AboutJili()
    {
        // Without a cached ad the button stays hidden whatever the timer says.
        if (!AD.ad.Hascash(false))
        {
            return false;
        }

        string savetime = PlayerPrefs.GetString("Freetime");
        if (savetime == string.Empty)
        {
            jilitime = 0;
            return true;
        }

        System.DateTime freeTime = Convert.ToDateTime(savetime);
        TimeSpan timespan = freeTime - System.DateTime.Now;
        jilitime = (int)timespan.TotalSeconds;
        if (jilitime < 0)
        {
            jilitime = 0;
        }
        else if (timespan.TotalMinutes > chelue.freetime)
        {
            if (timespan.TotalHours > 4)
            {
                string timestring = System.DateTime.Now.AddMinutes(chelue.freetime).ToString("yyyy-MM-dd HH:mm:ss");
                PlayerPrefs.SetString("Freetime", timestring);
            }

            return false;
        }

        return true;
    }

    public void jili()
    {
        // While still cooling down, a click opens VideoWatch instead of playing an ad; either way
        // the tap is reported.
        if (adzt)
        {
            adzt = false;
            PlaySound.Psound.playsound(0);
            AD.ad.jili();
            ShareClass.videoposion = 2;
            StasticsReporter.reportVideo(0);
        }
        else
        {
            VideoWatch.Open();
        }

        StasticsReporter.reportGamebtn("Video");
    }

    void OnDestroy()
    {
        ShareClass.AdbtnEvent -= ShareClass_AdbtnEvent;
    }
}
