/*
 * Drives the daily challenge screen. Start sets the shared scene state and calls monthbtn(0),
 * which builds the first calendar and reward panels. Each previous/next press calls monthbtn(-1 or
 * 1), which moves DailySave's current month and slides a second pair of panels in while the
 * visible pair slides out. The two list slots are then swapped, so index 0 is always the pair on
 * screen. After every move, initPlay refreshes the play button and stars, and haveCoinMonth
 * restarts a looping glow on one arrow button. play and backbtn load scenes, and non-zero themes
 * fade out first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyControl : MonoBehaviour
{
    public CanvasGroup[] lastAndnextbtn;

    public Transform CalendarP;
    private Transform parent;
    private List<CalendarPanl> Carr = new List<CalendarPanl>();
    private List<DailyReward> Rarr = new List<DailyReward>();
    public Transform zhepanl;
    public Transform RewardP;
    public Text yeart;
    public static int getxingnum;
    private int year;
    public Transform[] xing;
    public Text monthText,playtext,playtishi;
    public Transform jibiyun;
    public List<Image> jibiyunarr = new List<Image>();
    public List<Image> jibiyunNowarr = new List<Image>();
    public GameObject helpbtn;
    /// <summary>
    /// The slide distance; Start raises it to the canvas width when the canvas is wider than 1100.
    /// </summary>
    int movex = 1100;
    /// <summary>
    /// The y position of the reward panels; theme 0 uses -330 instead.
    /// </summary>
    int ry = -308;
    void Start()
    {
        if (ShareClass.Theme != 0)
        {
            SceneFadeInOut x = Camera.main.GetComponent<SceneFadeInOut>();
            x.startShow(() => { });
        }
        if (ShareClass.Theme == 0)
        {
            ry = -330;
        }
        movex = GameMatch.canvasSize.x > movex ? (int)GameMatch.canvasSize.x : movex;

        ShareClass.scen = "daily";
        ShareClass.zhepanl = zhepanl.gameObject;

        PlayerPrefs.SetInt(ShareClass.DAILYBTNCLICK, 1);
        parent = GameObject.Find("Canvas").transform;
        // The previous-month button starts enabled only when the first month in DailySave differs
        // from the current real month.
        if (DailySave.Getfirst != DailySave.Getnow)
        {
            lastAndnextbtn[0].interactable = true;
        }
        DailySave.resetCurrent();
        year = DailySave.Getnow.x;
        // haveCoinMonth is handed to DailyReward as a callback, so reward panels can restart the
        // glow.
        DailyReward.CoinGetfun = haveCoinMonth;

        monthbtn(0);
        ShareClass.isDayGame = false;
        // Unsubscribed in OnDestroy so the event does not keep calling into a destroyed screen.
        ShareClass.scjbChangeEvent += scjbchange;

        PreLoading.instance.GlobalandTimeAdd("DailyHp");

    }

    void scjbchange(bool flag)
    {
        if (helpbtn != null)
        {
            helpbtn.SetActive(flag);
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape first closes the active popup through tyback and leaves the scene only when
            // no popup is open.
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
            }
            else
            {
                backbtn();
            }
        }
    }
    //creat 页面初始配置
    void Creat<T>(Transform tran, Vector2 position, ref List<T> value)
    {
        Transform ctrans = Instantiate(tran, parent);
        ctrans.localScale = Vector2.one;
        ctrans.localPosition = position;
        // Moving zhepanl to the last sibling keeps the overlay drawn above the newly created
        // panel.
        zhepanl.SetAsLastSibling();
        T c = ctrans.GetComponent<T>();
        value.Add(c);
    }
    //移动
    public void monthbtn(int n)
    {
        bool canMoveOn = DailySave.MoveMonth(n);
        if (DailySave.GetCurrent.x != year)
        {
            year = DailySave.GetCurrent.x;
            if (DailySave.GetCurrent.x == DailySave.Getnow.x)
            {
                yeart.gameObject.SetActive(false);
            }
            else
            {
                yeart.gameObject.SetActive(true);
                yeart.text = year.ToString();
            }
        }
        string str = DailySave.monthStr();

        monthText.text = str;
        // n == 0 is used only from Start to build the first panel pair in place, with no slide.
        if (n == 0)
        {
            Creat<CalendarPanl>(CalendarP, new Vector2(0, 284), ref Carr);
            Carr[0].init();
            Creat<DailyReward>(RewardP, new Vector2(0, ry), ref Rarr);
            Rarr[0].init(str);
        }
        //如果n不等于0 则进行页面移动
        else
        {
            PlaySound.Psound.playsound(0);
            // The direction is negated for the slide. Next (n = 1) gives movedis = -movex, so the
            // new panel starts at +movex on the right and the old one leaves to -movex.
            moveAction(-n, str);
            // lastAndnextbtn[0] is the previous button and [1] the next button. Moving one way
            // re-enables the opposite button, and if MoveMonth reports no further month, the
            // button just used is disabled: n = -1 maps to index 0, n = 1 stays 1.
            int other = n == -1 ? 1 : 0;
            lastAndnextbtn[other].interactable = true;
            if (!canMoveOn)
            {
                n = n == -1 ? 0 : n;
                lastAndnextbtn[n].interactable = false;
            }
        }
        initPlay();
        haveCoinMonth();
    }
    //页面移动的具体函数
    void moveAction(int n, string str)
    {
        //移动前先结束页面移动函数
        int l;
        for (l = 0; l < Carr.Count; l++)
        {
            // Finishing any running slide first puts both pairs at their end positions before they
            // are repositioned. Carr and Rarr always grow together, so one count serves both.
            Carr[l].transform.DOComplete(false);
            Rarr[l].transform.DOComplete(false);
        }
        //初始化位置，大于0  array【1】位置初始在array【0】的右边1100像素 n<0 则在左边
        int movedis = movex * n;

        // The second pair is created once, on the first move, and reused after that.
        if (Rarr.Count == 1)
        {
            Creat<CalendarPanl>(CalendarP, new Vector2(-movedis, 284), ref Carr);
            Creat<DailyReward>(RewardP, new Vector2(-movedis, ry), ref Rarr);
        }
        else
        {
            Carr[1].transform.localPosition = new Vector2(-movedis, 284);
            Rarr[1].transform.localPosition = new Vector2(-movedis, ry);
        }
        Carr[1].init();
        Rarr[1].init(str);
        //移动实现
        List<Transform> tr = new List<Transform>();
        for (int i = 0; i < 2; i++)
            tr.Add(Carr[i].transform);
        // move swaps the list slots, so the panels just initialised at index 1 become index 0.
        move(tr, movedis, ref Carr);
        tr.Clear();
        for (int i = 0; i < 2; i++)
            tr.Add(Rarr[i].transform);
        // The reward panel follows its calendar 0.1 seconds later.
        move(tr, movedis, ref Rarr, 0.1f);
    }

    void move<T>(List<Transform> t, float x, ref List<T> v, float delay = 0)
    {
        // t[0], the outgoing panel, slides to x while t[1], the incoming one, slides to 0.
        t[0].DOLocalMoveX(x, 1f).SetDelay(delay).SetEase(Ease.InOutCirc);
        t[1].DOLocalMoveX(0, 1f).SetDelay(delay).SetEase(Ease.InOutCirc);

        T temp = v[1];
        v[1] = v[0];
        v[0] = temp;
    }

    ///初始状态，玩法按钮，如果日期当天的玩法完成了，就不可点击，如果没有完成就可以点击玩
    void initPlay()
    {
        DayBean d = DailySave.GetDayNow();
        // The play hint only appears for the real current month. Other months hide it and return
        // before touching the stars.
        if (DailySave.GetCurrent == DailySave.Getnow)
        {
            // With three stars, getxingnum > 0 means they were just earned, so FINISHED is shown.
            // Otherwise the button is disabled until the next day.
            if (d.xing == 3)
            {
                if (getxingnum > 0)
                {
                    playtext.text = "FINISHED";
                    playtishi.text = "DAILY CHALLENGE - 3/3";
                }
                else
                {
                    Button b = playtext.transform.parent.GetComponent<Button>();
                    b.interactable = false;
                    playtext.text = "PLAY";
                    playtishi.text = "Come back Tomorrow to meet new challenges !";
                }
            }
            else
            {
                playtext.text = "PLAY";
                playtishi.text = string.Format("DAILY CHALLENGE - {0}/3", d.xing);
            }
            playtishi.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            playtishi.transform.parent.gameObject.SetActive(false);
            return;
        }
        for (int i = 0; i < d.xing; i++)
        {
            xing[i].gameObject.SetActive(true);
        }
        // Only the newest getxingnum stars are animated. For example, xing 3 and getxingnum 2
        // animate xing[1] and xing[2] with delays of 0.1 s and 0.4 s. Resetting to 0 makes the
        // animation play once, and getxingnum must not exceed d.xing.
        for (int i = 0; i < getxingnum; i++)
        {
            xingaction(xing[d.xing - getxingnum + i], i);
        }
        getxingnum = 0;
    }
    //星星的获得动画
    void xingaction(Transform tran, int t)
    {
        tran.localScale = Vector3.zero;
        Sequence s = DOTween.Sequence();
        // Each star pops from scale 0 to 2 in 0.3 s, then settles to 1 in 0.2 s, staggered by 0.3
        // s per star.
        s.SetDelay(t * 0.3f + 0.1f);
        s.Append(tran.DOScale(2f, 0.3f));
        s.Append(tran.DOScale(1f, 0.2f));
    }

    void OnDestroy()
    {
        ShareClass.scjbChangeEvent -= scjbchange;
        // Day progress is written out when the screen is destroyed.
        DailySave.Save();
    }

    //帮助键
    public void Help()
    {
        PlaySound.Psound.playsound(0);
        dailyHp.Open();
    }
    //玩
    public void play()
    {
        string sceneName;
        PlaySound.Psound.playsound(0);
        DayBean d = DailySave.GetDayNow();
        // Below three stars the day's game starts in daily mode. With all three it returns to the
        // start scene.
        if (d.xing != 3)
        {
            ShareClass.isDayGame = true;
            sceneName = ShareClass.Theme == 0 ? "Game" : "Game2";
        }
        else
            sceneName = ShareClass.Theme == 0 ? "Start" : "Start2";

        if (ShareClass.Theme != 0)
        {
            SceneFadeInOut x = Camera.main.GetComponent<SceneFadeInOut>();
            x.startFade(() =>
            {
                PreLoading.instance.loadScene(sceneName);
            });
        }
        else
        {
            PreLoading.instance.loadScene(sceneName);

        }

    }
    //后退
    public void backbtn()
    {
        string sceneName;
        PlaySound.Psound.playsound(0);
        sceneName = ShareClass.Theme == 0 ? "Start" : "Start2";
        // Pairs with the GlobalandTimeAdd in Start.
        PreLoading.instance.GlobalandTimeRemove("DailyHp");
        if (ShareClass.Theme != 0)
        {
            SceneFadeInOut x = Camera.main.GetComponent<SceneFadeInOut>();
            x.startFade(() =>
            {
                PreLoading.instance.loadScene(sceneName);
            });
        }
        else
        {
            PreLoading.instance.loadScene(sceneName);

        }


    }
    //月币动画开始
    public void haveCoinMonth()
    {
        int v = DailySave.getCoinmonth();
        // Stopping every coroutine ends any previous glow loop, so a result of 0 leaves no glow
        // running.
        StopAllCoroutines();
        if (v != 0)
        {
            // The value is clamped to at least 0 and then used as the lastAndnextbtn index in
            // getjibiyun, so it must be 0 or 1.
            v = v >= 0 ? v : 0;
            StartCoroutine(guangyun(v));
        }
    }
    //获取动画资源
    Image getjibiyun(int n)
    {
        // A 180-degree turn around y mirrors the glow on button index 1. Images come from the
        // jibiyunarr pool when it has any, and otherwise a new one is created fully transparent.
        Vector3 loations = new Vector3(0, 180 * n, 0);
        Image yuan = null;
        if (jibiyunarr.Count == 0)
        {
            Transform tran = Instantiate(jibiyun, lastAndnextbtn[n].transform);
            tran.localPosition = Vector2.zero;
            tran.localScale = Vector3.one;
            tran.localEulerAngles = loations;
            yuan = tran.GetComponent<Image>();
            yuan.color = new Color(1, 1, 1, 0f);
        }
        else
        {
            yuan = jibiyunarr[0];

            yuan.transform.SetParent(lastAndnextbtn[n].transform);
            yuan.transform.localPosition = Vector2.zero;
            yuan.transform.localScale = Vector3.one;
            yuan.transform.localEulerAngles = loations;
            jibiyunarr.RemoveAt(0);
        }
        jibiyunNowarr.Add(yuan);
        return yuan;
    }
    //动画效果执行
    IEnumerator guangyun(int n)
    {
        int l = jibiyunNowarr.Count;
        for (int a = 0; a < l; a++)
        {
            jibiyunNowarr[0].transform.DOComplete(false);
        }
        // One glow is spawned each second. Each fades in over 0.5 s, fades out over 2.5 s and
        // grows to 1.7 over 3 s, so about three overlap.
        WaitForSeconds tieme = new WaitForSeconds(1);
        while (true)
        {

            Image yun = getjibiyun(n);
            yun.DOFade(1, 0.5f);
            yun.DOFade(0, 2.5f).SetDelay(0.5f);
            yun.transform.DOScale(1.7f, 3).OnComplete(() =>
            {
                // All glows share the same duration, so the one finishing is the oldest, at index
                // 0, and it goes back to the pool.
                jibiyunarr.Add(yun);
                jibiyunNowarr.RemoveAt(0);
            });
            yield return tieme;

        }
    }
}
