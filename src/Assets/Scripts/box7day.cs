/*
 * Runs a seven-day sign-in popup. init reads the stored day count, reduces it to a slot from 0 to
 * 6 (today), lays out each day tile as past, current or future, and starts a looping pulse on the
 * gift box. Tapping a day goes through daybtn, which resizes the old and new tiles with
 * DayIszhank, moves the pointer with giftpanldong, refreshes the caption through setCointext, and
 * shows the sign button only for an unsigned today or for tomorrow. sign pays arr[today] coins,
 * ticks the tile and sets signtype to 1; 2.8 seconds later AfterSign shows the close button and
 * moves the selection to the next day. today, now and signtype are shared by all of these and
 * decide which imspr sprite each tile gets.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using Language;
using DG.Tweening;

public class box7day : tanchuang
{
    public Sprite[] imspr;

    private int days;
    private int coins;
    public Image zhiShiIm;
    public int zhishiy;
    public GameObject guanbtn;
    /// <summary>
    /// Coin reward for each day slot, indexed by today; for example, a stored count of 10 gives
    /// slot 3 and 60 coins.
    /// </summary>
    private int[] arr = new int[7] { 30, 40, 50, 60, 70, 90, 120 };
    private Sequence mysqu;
    private Sequence liwu;
    /// <summary>
    /// today is the slot reached on this visit (0 to 6); now is the slot currently selected in the
    /// panel, and it starts equal to today.
    /// </summary>
    private int today, now;
    /// <summary>
    /// Stays 0 until the tick tween in sign first updates, then becomes 1; sprite, caption and
    /// button choices all test it.
    /// </summary>
    private int signtype = 0;
    public Image giftIm;
    public Image giftboxIm;
    public RectTransform coinstext;
    public Text Daytext;
    public Text giftTishi;
    public Button signbtn;
    public Text signtext;
    private string[] contentarr;
    public GameObject beijiguang;
    /// <summary>
    /// 第一次点击埋点
    /// </summary>
    private static bool firstflag = false;
    private Saoguangbtn saobtn;
    /// <summary>
    /// When false, the next daybtn call skips the click sound and Buttonclick; AfterSign clears it
    /// so its automatic move to the next day is not reported as a tap.
    /// </summary>
    private bool sflag = true;

    void Start()
    {
        init();
        // Set after init so the next Buttonclick report is flagged as the first tap.
        firstflag = true;
    }

    protected void init()
    {
        giftpanldong(today, 0.3f);
        string language = LanguageService.Instance.GetStringByKey("DayBoxcontent1");
        // Index 0 is later used as a format string and the other entries are picked by day index
        // in daybtn.
        contentarr = language.Split(',');
        days = PlayerPrefs.GetInt("serialday4_7");
        // PlayerPrefs returns 0 for a missing key, so a new player starts at slot 0; a count of 13
        // maps to slot 6.
        today = days % 7;
        now = today;

        coins = arr[today];
        if (ShareClass.Theme != 0)
        {
            // The progress line grows 100 units per slot plus 65, matching the pointer spacing in
            // zhishiPosition; slot 2 gives a width of 265.
            transform.Find("line/line1").GetComponent<RectTransform>().sizeDelta = new Vector2(100 * today + 65, 10);
        }

        signtext.text = LanguageService.Instance.GetStringByKey("Open").ToUpper();
        zhishiPosition(today);

        // Past tiles are dimmed, ticked and stripped of coin and glow; the current tile is
        // enlarged to 130; future tiles keep their coin text and lose their glow, except the last
        // tile.
        for (int i = 0; i < 7; i++)
        {
            string path = string.Format("day panl/day{0}", i + 1);
            if (i < today)
            {
                Text day = transform.Find(path + "/day").GetComponent<Text>();
                day.text = string.Format("{0}{1}", daystr(), i + 1);
                if (ShareClass.Theme == 0)
                {
                    day.color = new Color(1f, 1f, 1f, 0.5f);
                }
                transform.Find(path + "/gou").GetComponent<RectTransform>().sizeDelta = new Vector2(40, 32);
                transform.Find(path + "/coin").gameObject.SetActive(false);
                transform.Find(path + "/guang").gameObject.SetActive(false);
                transform.Find(path).GetComponent<Image>().sprite = imspr[7];
            }
            else if (i == today)
            {
                Text daytext = transform.Find(path + "/day").GetComponent<Text>();
                daytext.text = string.Format("{0} {1}", daystr(), i + 1);
                daytext.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 36);
                Text cointe = transform.Find(path + "/coin").GetComponent<Text>();
                cointe.text = arr[i].ToString();
                cointe.fontSize = 30;
                Transform guang = transform.Find(path + "/guang");
                guang.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
                Transform day = transform.Find(path);
                // The last tile keeps its own sprite even when it is the current day.
                if (i != 6)
                    day.GetComponent<Image>().sprite = imspr[10];
                day.GetComponent<RectTransform>().sizeDelta = new Vector2(130, 130);
            }
            else
            {
                Text daytext = transform.Find(path + "/day").GetComponent<Text>();
                daytext.text = string.Format("{0}{1}", daystr(), i + 1);
                Text cointe = transform.Find(path + "/coin").GetComponent<Text>();
                if (i != 6)
                    transform.Find(path + "/guang").GetComponent<Image>().color = Color.clear;
                cointe.text = arr[i].ToString();
            }
        }
        liwuaction();
    }
    string daystr()
    {
        string day = LanguageService.Instance.GetStringByKey("Day");
        // Keeps the first character and lowercases the rest, so a value of DAY becomes Day.
        day = day.Substring(0, 1) + day.Substring(1).ToLower();
        return day;
    }
    void zhishiPosition(int n)
    {
        // Uses the same 100-per-slot spacing as the progress line, so slot 4 sits at x 465.
        zhiShiIm.rectTransform.anchoredPosition = new Vector2(n * 100 + 65, zhishiy);
        // The highlighted pointer and gift sprites are used only while the current day is selected
        // and still unsigned.
        if (n == today && signtype == 0)
        {
            zhiShiIm.sprite = imspr[12];
            giftIm.sprite = imspr[4];
        }
        else
        {
            zhiShiIm.sprite = imspr[11];
            giftIm.sprite = imspr[3];
        }
    }

    /// <summary>
    /// Squashes the gift vertically to 1.05, then 0.95, then back to 1 over 0.3 seconds after an
    /// optional delay; theme 0 animates the parent instead of the image.
    /// </summary>
    void giftpanldong(int n, float delay = 0f)
    {
        zhishiPosition(n);
        mysqu = DOTween.Sequence();
        Transform gift;
        if (ShareClass.Theme == 0)
            gift = giftIm.transform.parent;
        else
            gift = giftIm.transform;
        mysqu.Append(gift.DOScaleY(1.05f, .1f).SetEase(Ease.Linear));
        mysqu.Append(gift.DOScaleY(0.95f, .1f).SetEase(Ease.Linear));
        mysqu.Append(gift.DOScaleY(1f, .1f).SetEase(Ease.Linear));
        mysqu.SetDelay(delay);
    }

    void liwuaction()
    {
        liwu = DOTween.Sequence();
        liwu.Append(giftboxIm.transform.DOScale(1.05f, 0.3f).SetEase(Ease.Linear));
        liwu.Append(giftboxIm.transform.DOScale(0.95f, 0.3f).SetEase(Ease.Linear));
        liwu.Append(giftboxIm.transform.DOScale(1f, 0.3f).SetEase(Ease.Linear));
        // Pausing snaps the box back to normal scale so it does not freeze mid-pulse; Signenable
        // pauses it whenever the sign button is disabled.
        liwu.OnPause(delegate ()
        {
            giftboxIm.transform.localScale = Vector2.one;
        });
        // A loop count of -1 repeats without end until the sequence is paused or killed in
        // OnDestroy.
        liwu.SetLoops(-1);
    }
    public void sign()
    {
        PlaySound.Psound.playsound(0);
        // Disabling the button first blocks repeat presses and stops the pulse.
        Signenable = false;
        giftboxIm.sprite = imspr[1];
        setCointext(today);
        CanvasGroup cang = coinstext.GetComponent<CanvasGroup>();
        // Fades the reward text in over one second while lifting it from y 80 to y 240.
        DOTween.To(() => cang.alpha, (x) => cang.alpha = x, 1f, 1f).OnUpdate(delegate ()
        {
            coinstext.anchoredPosition = new Vector2(0, 80 + 160 * cang.alpha);
        });
        Transform day = transform.Find(string.Format("day panl/day{0}", today + 1));
        if (ShareClass.Theme == 0)
        {
            Text dayt = day.Find("day").GetComponent<Text>();
            dayt.color = new Color(1f, 1f, 1f, 0.5f);
        }
        day.GetComponent<Image>().sprite = imspr[8];
        day.Find("coin").gameObject.SetActive(false);
        day.Find("guang").gameObject.SetActive(false);
        RectTransform gou = day.Find("gou").GetComponent<RectTransform>();
        Vector2 size = new Vector2(0f, 32f);
        // Grows the tick width from 0 to 40 over 0.3 seconds; signtype becomes 1 on the first
        // update, so later sprite choices treat today as signed.
        DOTween.To(() => size.x, (x) => size.x = x, 40, .3f).OnUpdate(delegate ()
        {
            gou.sizeDelta = size;
            signtype = 1;
        });

        scjinbi.single.addcoin(arr[today], giftboxIm.transform, 0.3f);
        // The delay gives the coin, fade and tick animations time to play before the close button
        // appears.
        Invoke("AfterSign", 2.8f);
        StasticsReporter.reportDailyContinuousLogin();
    }
    void AfterSign()
    {
        guanbtn.SetActive(true);
        // On the last slot there is no next day to select, so only the close button is revealed.
        if (today != 6)
        {
            sflag = false;
            daybtn(today + 1);
        }
    }
    void setCointext(int n)
    {
        Vector2 size;
        // Slots 5 and 6 carry the larger rewards and get a wider text box; theme 0 uses narrower
        // widths.
        if (n > 4)
        {
            size = new Vector2(226f, 60f);
            if (ShareClass.Theme == 0)
                size.x = 160;
        }
        else
        {
            size = new Vector2(204f, 60f);
            if (ShareClass.Theme == 0)
                size.x = 140;
        }
        coinstext.sizeDelta = size;
        coinstext.GetComponent<Text>().text = string.Format("+ {0}", arr[n]);
        // Alpha 0 hides the reward text for an unsigned today, which sign later fades in, and for
        // tomorrow.
        int alpha = 1;
        bool glow = false;
        if (n == today)
        {
            if (signtype == 0)
            {
                alpha = 0;
                Daytext.gameObject.SetActive(false);
                glow = true;
            }
            else
            {
                Daytext.gameObject.SetActive(true);
                Daytext.text = string.Format("{0} {1}", daystr(), n + 1);
                coinstext.anchoredPosition = new Vector2(0f, -180f);
            }
        }
        else if (n == today + 1)
        {
            alpha = 0;
            Daytext.gameObject.SetActive(true);
            Daytext.text = LanguageService.Instance.GetStringByKey("tomorrowContent");
        }
        else
        {
            Daytext.gameObject.SetActive(true);
            Daytext.text = string.Format("{0} {1}", daystr(), n + 1);
            coinstext.anchoredPosition = new Vector2(0f, -180f);
        }
        coinstext.GetComponent<CanvasGroup>().alpha = alpha;
        // The background glow shows only while an unsigned today is selected.
        if (beijiguang.activeSelf != glow)
            beijiguang.SetActive(glow);
    }

    /// <summary>
    /// Write-only switch that sets the button's interactable state and, on a non-zero theme, the
    /// Saoguangbtn state, which is looked up on first use; it also restarts or pauses the gift
    /// pulse.
    /// </summary>
    private bool Signenable
    {
        set
        {
            signbtn.interactable = value;
            if (saobtn == null && ShareClass.Theme != 0)
                saobtn = signbtn.GetComponent<Saoguangbtn>();
            if (value)
            {
                if (ShareClass.Theme != 0)
                    saobtn.up();
                // Restarts the looping pulse from its first step.
                liwu.Restart(true, -1f);
            }
            else
            {
                if (ShareClass.Theme != 0)
                    saobtn.down();
                liwu.Pause();
            }
        }
    }

    public void daybtn(int n)
    {
        // Day taps are ignored while the close button is hidden; AfterSign shows it before calling
        // daybtn.
        if (!guanbtn.activeSelf)
            return;
        if (sflag)
        {
            PlaySound.Psound.playsound(0);
            Buttonclick(n);
        }
        sflag = true;
        giftpanldong(n);
        // Selecting the already selected day only replays the pointer pulse.
        if (n == now)
            return;
        // Enlarges the new tile and shrinks the old one before now is updated.
        DayIszhank(true, n);
        DayIszhank(false, now);
        now = n;
        // Starts disabled; only an unsigned today enables it again below.
        Signenable = false;
        bool signbtnAct = false;
        // Tomorrow shows a visible but disabled button labelled Tomorrow, dimmed on theme 0.
        if (n == today + 1)
        {
            signtext.text = LanguageService.Instance.GetStringByKey("Tomorrow").ToUpper();
            if (ShareClass.Theme == 0)
            {
                signtext.color = new Color(0.101960786f, 0.39607844f, 0.5686275f, 0.5f);
            }
            signbtnAct = true;
        }
        else if (n == today)
        {
            if(signtype == 0)
            {
                Signenable = true;
                signbtnAct = true;
                signtext.text = LanguageService.Instance.GetStringByKey("Open").ToUpper();
                if (ShareClass.Theme == 0)
                {
                    signtext.color = new Color(0.101960786f, 0.39607844f, 0.5686275f, 1f);
                }
            }
        }

        // The sign button and the hint text are shown one at a time, never both.
        if (signbtn.gameObject.activeSelf != signbtnAct)
        {
            signbtn.gameObject.SetActive(signbtnAct);
            giftTishi.gameObject.SetActive(!signbtnAct);
        }
        setCointext(n);

        if (!signbtnAct)
        {
            if (n <= today)
            {
                giftTishi.text = LanguageService.Instance.GetStringByKey("DayBoxcontent2");
            }else if (n > today)
            {
                // Other future days get a hint built from contentarr[0] with an entry chosen by
                // day index.
                giftTishi.text = string.Format(contentarr[0], contentarr[n+1]);
            }
        }
        // The box shows imspr[2] for a signed or past day and imspr[0] for an unsigned today or a
        // future day.
        if(n==today)
        {
            if (signtype == 1)
                giftboxIm.sprite = imspr[2];
            else
                giftboxIm.sprite = imspr[0];
        }
        else if(n>today)
            giftboxIm.sprite = imspr[0];
        else
            giftboxIm.sprite = imspr[2];
    }

    public void Buttonclick(int n)
    {
        // An index of 7 acts as a sign request, and only while the sign button is interactive.
        if(n == 7&&signbtn.interactable)
        {
            sign();
        }
        // The first-tap flag is reported once and then cleared until Start runs again.
        StasticsReporter.reportBoxDaybutton(n, firstflag);
        firstflag = false;
    }

    /// <summary>
    /// day选中动画
    /// </summary>
    public void DayIszhank(bool flag, int n)
    {
        Text daytext = transform.Find(string.Format("day panl/day{0}/day", n + 1)).GetComponent<Text>();
        Text cointext = transform.Find(string.Format("day panl/day{0}/coin", n + 1)).GetComponent<Text>();
        RectTransform day = transform.Find(string.Format("day panl/day{0}", n + 1)).GetComponent<RectTransform>();
        Image dayim = day.GetComponent<Image>();
        Vector2 size = day.sizeDelta;
        RectTransform guang = day.Find("guang") as RectTransform;
        // The selected tile tweens to a width of 130 and a deselected tile to 90; only the width
        // changes.
        int sizecoord = flag ? 130 : 90;
        DOTween.To(() => size.x, (x) => size.x = x, sizecoord, .3f).OnUpdate(delegate ()
        {
            day.sizeDelta = size;
        }).OnComplete(delegate ()
        {
            // After resizing, selected tiles use imspr 6, 8, 10 or 14 and deselected tiles use 5,
            // 7, 9 or 13, depending on last-day, future, unsigned-today or done; the glow becomes
            // 120 or 90.
            int gsize = 90;
            if (flag)
            {
                gsize = 120;
                if (n == 6)
                {
                    if (n == today && signtype == 1)
                        dayim.sprite = imspr[8];
                    else
                        dayim.sprite = imspr[14];
                }
                else if (n > today)
                    dayim.sprite = imspr[6];
                else if (n == today && signtype == 0)
                    dayim.sprite = imspr[10];
                else
                    dayim.sprite = imspr[8];
            }
            else
            {
                if (n == 6)
                {
                    if (n == today && signtype == 1)
                        dayim.sprite = imspr[7];
                    else
                        dayim.sprite = imspr[13];
                }
                else if (n > today)
                    dayim.sprite = imspr[5];
                else if (n == today && signtype == 0)
                    dayim.sprite = imspr[9];
                else
                    dayim.sprite = imspr[7];
            }
            guang.sizeDelta = new Vector2(gsize, gsize);
        });
        // Selecting tweens the coin font from 24 to 30, and deselecting tweens it from 30 to 24.
        int cointsize = 24, fontsize = 30;
        float _fw = 1f, _w = 80, _h = 30;
        if (flag)
        {
            daytext.text = string.Format("{0} {1}", daystr(), n + 1);
            cointsize = 30;
            fontsize = 24;
            _fw = -1;
            _w = 120;
            _h = 36;
        }
        else
        {
            daytext.text = string.Format("{0}{1}", daystr(), n + 1);
        }
        float time = 0f;
        DOTween.To(() => fontsize, (x) => fontsize = x, cointsize, .3f).OnUpdate(delegate ()
        {
            time += Time.deltaTime;
            // Each update sets the label to its base size plus an offset scaled by this frame's
            // share of the 0.3-second tween, negative when selecting, so it stays near 120×36 or
            // 80×30.
            float _sw = Time.deltaTime / 0.3f * _fw;

            daytext.GetComponent<RectTransform>().sizeDelta = new Vector2(_w + 40 * _sw, _h + _sw);
            cointext.fontSize = fontsize;
        });
    }

    public void guan()
    {
        // Closing is ignored until the close button has been shown.
        if (!guanbtn.activeSelf)
            return;

        scjinbi.single.AddFast();
        PlaySound.Psound.playsound(0);
        backAction(transform, 0f);
    }
    /// <summary>
    /// Reports whether signtype reached 1 while the popup was open.
    /// </summary>
    protected override void callback()
    {
        StasticsReporter.reportDailyBonusSigninVsNot(signtype>0);
        ShareClass.zhepanlset(false);
        Spesale.open(false);
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    /// <summary>
    /// The pulse loops without end, so it is killed here.
    /// </summary>
    private void OnDestroy()
    {
        if (liwu != null)
            liwu.Kill();
    }

    /// <summary>
    /// Back navigation uses guan, which does nothing while the close button is hidden.
    /// </summary>
    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
