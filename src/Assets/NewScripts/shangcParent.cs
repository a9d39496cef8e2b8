/*
 * Shop popup base with a timed special offer. init fills the offer texts from chelue, picks one of
 * two layouts by the buytypebig key and sets language sprites. FixedUpdate mirrors
 * Special.single's timer text and calls timerunend once when it is empty. timeSecond works out the
 * remaining offer time from timestamps in PlayerPrefs and starts new windows. Purchases close with
 * backtype 0; back closes with 1, which runs Freepanl.isRate.
 */
using System;
using System.Collections;
using DG.Tweening;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class shangcParent : tanchuang
{

    public Image special;
    protected int time;
    public Text timeText;
    protected RectTransform rect;
    protected Image bestobj;
    /// <summary>
    /// Length of one offer window in seconds. timeSecond measures elapsed time against it.
    /// </summary>
    public static int SpecialOfferTotalTime = 3600;
    public GameObject fiveWobj;
    public Image fivebest;
    public Image[] adobj;
    public Image[] mIm;
    public Image mostIm;
    public Text spOcoin, spNcoin, spMoney;
    public Text[] extrarr;
    public Image titleima;
    public GameObject[] objForbig;
    private int backtype;
    public bool hasSettimeend;
    private int[] coin = new int[7] { 250, 750, 1375, 3000, 6500, 18750, 75000 };
    /// <summary>
    /// Matched by index to extrarr, and each gets the localized "Extra" text appended. extrarr must
    /// not hold more than these six.
    /// </summary>
    private string[] extrstring = new string[6] { "10% ", "20% ", "30% ", "50% ",
        "100%", "200% "};

    protected void init()
    {
        spMoney.text = "$ " + chelue.nowM;
        spNcoin.text = chelue.speCoinNum.ToString();
        // The old coin figure is nowM truncated to int, times 250, plus 250: a nowM of 4.99 gives
        // 1250.
        spOcoin.text = ((int)chelue.nowM * 250 + 250).ToString();
        if (PlayerPrefs.HasKey("buytypebig"))
        {
            bestobj = mIm[1];
            objForbig[1].SetActive(true);
            objForbig[0].SetActive(false);
        }
        else
        {
            bestobj = mIm[0];
            objForbig[0].SetActive(true);
            objForbig[1].SetActive(false);
        }
        initforlangue();
        transform.localPosition = new Vector3(0, 55, 0);

        // If Special's timer is already empty at init, hasSettimeend is set so FixedUpdate does
        // not fire timerunend.
        if (string.IsNullOrEmpty(Special.single.timeText.text))
        {
            hasSettimeend = true;
        }
    }

    private void initforlangue()
    {
        var content = Language.LanguageService.Instance.GetStringByKey("Extra", string.Empty);

        for (int i = 0; i < extrarr.Length; i++)
        {
            extrarr[i].text = extrstring[i] + content;
        }


        // Sprite names are built from languageNow: language 2 gives "ADS-2-0", "shop-most-2" and
        // "shop-best-2". bestobj must already be chosen by init.
        var imagepath = "ADS-" + ShareClass.languageNow + "-0";
        var sprite = MySprite.GetLanguesprite(imagepath);

        for (int i = 0; i < adobj.Length; i++)
        {
            adobj[i].sprite = sprite;
        }

        imagepath = "shop-most-" + ShareClass.languageNow;
        mostIm.sprite = MySprite.GetLanguesprite(imagepath);

        imagepath = "shop-best-" + ShareClass.languageNow;

        bestobj.sprite = MySprite.GetLanguesprite(imagepath);

        fivebest.sprite = MySprite.GetLanguesprite(imagepath);
    }



    protected void ADisActive()
    {
        if (PlayerPrefs.GetInt("hsales", 0) != 0)
        {
            for (int i = 0; i < adobj.Length; i++)
            {
                adobj[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Counts down with real-time waits. 3725 shows "01:02:05"; below 3600 only minutes and seconds
    /// show, so 125 shows "02:05". timerunend runs when time reaches 0.
    /// </summary>
    protected IEnumerator timerun()
    {
        while (time > 0)
        {
            int h = time / 3600;
            int m = (time - h * 3600) / 60;
            int s = time % 60;
            if (time >= 3600)
            {
                timeText.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
            }
            else
            {
                timeText.text = string.Format("{0:00}:{1:00}", m, s);
            }
            time--;
            yield return new WaitForSecondsRealtime(1f);
        }
        timerunend();
    }

    protected virtual void timerunend()
    {
    }

    /// <summary>
    /// Radtype 3 becomes 2 and any other value becomes 0. On a button press a multi-touch is
    /// ignored, and then the Tosc open count is not raised.
    /// </summary>
    public static void shangcbtn(bool flag = false)
    {
        if (ShareClass.Radtype == 3)
        {
            ShareClass.Radtype = 2;
        }
        else
        {
            ShareClass.Radtype = 0;
        }
        if (flag)
        {
            if (Input.touchCount > 1)
            {
                return;
            }
            PlaySound.Psound.playsound(0);
        }
        int totalsc = PlayerPrefs.GetInt("Tosc", 0);
        PlayerPrefs.SetInt("Tosc", totalsc + 1);
        StasticsReporter.buytype = "Other";
        CreatPrefabsForName("shangc", 0f, true);
    }

    public void buyAction(int n)
    {
        UnityInAppsIntegration.THIS.BuyProductID(n);
        PlaySound.Psound.playsound(0);
        goumaiguan();
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    public void spebuy()
    {
        // chelue.buyid is lowered by one before being passed as the product index.
        UnityInAppsIntegration.THIS.BuyProductID(chelue.buyid - 1);
        PlaySound.Psound.playsound(0);
        goumaiguan();
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    public void goumaiguan()
    {
        backtype = 0;
        backAction(transform, 0f);
    }

    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);

        if (backtype == 1)
        {
            Freepanl.isRate();
        }
    }

    /// <summary>
    /// Returns the offer seconds left, or 0. With sctime saved: a clock set earlier returns 0, and
    /// 600 s elapsed returns 3000. Past the window, a new one starts once the speDate day is
    /// reached. Without sctime, a first window opens unless dayanz is 0 and fewer than 4 levels are
    /// finished.
    /// </summary>
    public static int timeSecond()
    {
        int time = 0;
        if (PlayerPrefs.HasKey("sctime"))
        {
            var lastTimeStr = PlayerPrefs.GetString("sctime");
            var lastTime = Convert.ToDateTime(lastTimeStr);
            var d = DateTime.Now - lastTime;
            if (d.TotalSeconds < 0)
            {
                return 0;
            }
            else if (d.TotalSeconds > SpecialOfferTotalTime)
            {
                var startExchangeTime = PlayerPrefs.GetString("speDate");
                var spedate = Convert.ToDateTime(startExchangeTime);
                if (spedate.Date <= DateTime.Now.Date)
                {
                    time = SpecialOfferTotalTime;
                }
                else
                {
                    time = 0;
                }
            }
            else
            {
                time = SpecialOfferTotalTime - (int)d.TotalSeconds;
            }
        }
        else
        {
            if (chelue.dayanz() == 0 && PlayerPrefs.GetInt(ShareClass.FINISHNUM) < 4)
            {
                return 0;
            }
            time = SpecialOfferTotalTime;
        }

        // A fresh window saves its start in sctime and the earliest next start in speDate. That is
        // 1 day later, or when dayanz is at least 7, 2 days with hsales set and 4 days without.
        if (time == SpecialOfferTotalTime)
        {
            var dayscore = chelue.dayanz();
            var adddaycount = 1;
            if (dayscore >= 7)
            {
                if (PlayerPrefs.GetInt("hsales", 0) != 0)
                {
                    adddaycount = 2;
                }
                else
                {
                    adddaycount = 4;
                }
            }
            var nextdate = DateTime.Now.AddDays(adddaycount).ToShortDateString();
            PlayerPrefs.SetString("speDate", nextdate);
            var timeP = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            PlayerPrefs.SetString("sctime", timeP);
        }

        // With no regular window, and the last one started before today, the second offer in
        // spetime is used. Its remaining time is returned if still in the future. Otherwise a new
        // specialTime window starts only when Totalcoin is below ToSpecialCoin and spetime's date
        // is not today.
        if (time == 0)
        {
            var lastTimeStr = PlayerPrefs.GetString("sctime");
            var lastTime = Convert.ToDateTime(lastTimeStr);
            var lasttimedate = lastTime.Date;
            var today = DateTime.Now;
            var timedatenow = today.Date;
            if (lasttimedate == timedatenow)
            {
                return time = 0;
            }
            var laspetimeStr = PlayerPrefs.GetString("spetime", DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss"));
            var laspetime = Convert.ToDateTime(laspetimeStr);
            var d = laspetime - DateTime.Now;
            if (d.TotalSeconds > 0)
            {
                time = (int)d.TotalSeconds;
            }
            else
            {
                var spetimedate = laspetime.Date;
                if (PlayerPrefs.GetInt("Totalcoin", 0) < NewCelue.single.ToSpecialCoin && DateTime.Now.Date != spetimedate)
                {
                    time = NewCelue.single.specialTime;
                    PlayerPrefs.SetString("spetime", DateTime.Now.AddSeconds(time).ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    time = 0;
                }
            }
        }
        return time;
    }

    public void back()
    {
        PlaySound.Psound.playsound(0);
        backtype = 1;
        backAction(transform, 0f);
    }

    public override void tyback()
    {
        base.tyback();
        back();
    }

    /// <summary>
    /// Shows the same text as Special's timer. The first time it becomes empty, timerunend is
    /// called once.
    /// </summary>
    private void FixedUpdate()
    {
        timeText.text = Special.single.timeText.text;
        if (string.IsNullOrEmpty(timeText.text) && !hasSettimeend)
        {
            timerunend();
            hasSettimeend = true;
        }
    }
}
