/*
 * Runs a three-reel coin slot popup. Start picks the reward n, and spinzhuan rolls each reel with
 * zhunandong to land on the hundreds, tens and units digits of n while adding n coins. choujtype
 * counts rounds: the first spin is free, while later rounds go through a rewarded video and then
 * adafter. adafter either pays n directly (Pack below 4) or spins again. AfterSpan offers one more
 * video round while choujtype is at most 1 and a video is available; otherwise it closes the
 * popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Language;
using DG.Tweening;
using static PlaySound;

public class choujiang : tanchuang
{
    public RectTransform[] btn;
    public Text[] text;
    public GameObject spinobj;
    public GameObject guanbtn;
    public int n;
    private int choujtype;
    public Text spinText;
    public Image shipim;
    public Sprite spspr;
    public Text shipText;
    public static choujiang cj;

    void Start()
    {
        // cj is set here and cleared in guan.
        cj = this;
        spinText.text = LanguageService.Instance.GetStringByKey("Spin");
        n = NewCelue.single.GetPackageReward();
    }
    public static void Open()
    {
        CreatPrefabsForName("Choujiang");
    }

    public void spin()
    {
        PlaySound.Psound.playsound(0);

        if (choujtype > 0)
        {
            AD.ad.jili();
            ShareClass.videoposion = 0;
            StasticsReporter.reportVideo(ShareClass.videoposion);
        }
        else
            spinzhuan();
    }
    /// <summary>
    /// 跳出时进入
    /// </summary>
    public void adafter()
    {
        spinobj.SetActive(false);
        guanbtn.SetActive(false);
        if (ShareClass.Pack < 4)
        {
            scjinbi.single.addcoin(n, transform);//防止视频广告延迟，动画信息有误
            Invoke("AfterSpan", 1.5f);
            // Setting choujtype to 2 makes AfterSpan close the popup instead of offering another
            // round.
            choujtype = 2;
        }
        else
        {
            spinzhuan();
        }
    }

    void spinzhuan()
    {
        // The reels show the digits of n, so 135 lands on 1, 3 and 5.
        StartCoroutine(zhunandong(0, n / 100));
        int n1 = n % 100;
        StartCoroutine(zhunandong(1, n1 / 10));
        StartCoroutine(zhunandong(2, n1 % 10));

        scjinbi.single.addcoin(n, transform, 4f);
        spinobj.SetActive(false);
        Invoke("AfterSpan", 5.5f);
        dailyjibi.dong();
        guanbtn.SetActive(false);
        choujtype += 1;
    }
    void AfterSpan()
    {
        if (choujtype <= 1)
        {
            if (AD.ad.Hascash(true))
            {
                shipim.gameObject.SetActive(true);
                spinobj.SetActive(true);
                guanbtn.SetActive(true);
                spinText.text = LanguageService.Instance.GetStringByKey("Watch a video");
                if (ShareClass.Pack < 4)
                {
                    shipim.sprite = spspr;
                    shipText.text = LanguageService.Instance.GetStringByKey("x2 Bonus");
                }
                else
                {
                    shipText.text = LanguageService.Instance.GetStringByKey("+1 Spin");
                    int ran = Random.Range(0, 101);
                    // The extra spin pays between 25 and 35 coins.
                    n = 25 + ran / 10;
                }
                //看视频
                return;
            }
        }
        guan();
    }
    #region 转盘滚动协程
    IEnumerator zhunandong(int n, int num)
    {
        int i = 0;
        // Reels 0, 1 and 2 sit at x offsets -240, 0 and 240.
        int x = 240 * (n - 1);

        int z = randif(0);
        text[n + 3].text = z.ToString();
        // The reels step 20, 25 and 30 times, so they stop from left to right.
        int d = 20 + 5 * n;
        float t = 0.1f;
        while (true)
        {
            // Each step slides the visible cell down 240 while the cell above moves into view,
            // then both snap back with their digits shifted.
            btn[n].DOLocalMoveY(-240f, t).SetEase(Ease.Linear);
            btn[n + 3].DOLocalMoveY(0f, t).SetEase(Ease.Linear);
            yield return new WaitForSeconds(t);
            i++;
            if (i == d)
            {
                break;
            }
            else
            {
                btn[n].anchoredPosition = new Vector2(x, 0);
                btn[n + 3].anchoredPosition = new Vector2(x, 240);
                text[n].text = z.ToString();
                // The last five steps each slow by 0.05 seconds.
                if (i > d - 6)
                {
                    t += 0.05f;
                }
                // The final step brings in the target digit.
                if (i == d - 1)
                {
                    z = num;
                }
                else
                {
                    z = randif(z);
                }
                text[n + 3].text = z.ToString();
            }
        }
    }
    int randif(int n)
    {
        while (true)
        {
            int ran = Random.Range(0, 10);
            // Never repeats the previous digit, so every step visibly changes.
            if (ran != n)
            {
                return ran;
            }
        }
    }
    #endregion

    private void OnEnable()
    {
        nowPopup = this;
    }

    public void guan()
    {
        cj = null;
        backAction(transform, 0f);
    }
    protected override void callback()
    {
        dailyjibi.jinbi.Clear();
        ShareClass.zhepanlset(false);
        GameScene.single.sucClear();
    }

    public void guanb()
    {
        PlaySound.Psound.playsound(0);
        guan();
    }

    public override void tyback()
    {
        // Back is ignored while the close button is hidden.
        if (guanbtn.activeSelf)
        {
            base.tyback();
            guanb();
        }
    }
}
