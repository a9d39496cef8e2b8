/*
 * Runs a daily bonus slot. spin splits the reward from NewCelue.single.getSpinCoin() into three
 * decimal digits, animates one reel per digit with zhunandong, credits the coins and schedules
 * guanbi to close. The callback override clears dailyjibi.jinbi and then opens Spesale with flag
 * false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static PlaySound;
public class SlotDay : tanchuang
{
    public RectTransform[] btn;
    public Text[] text;
    public Button spinbtn;
    public GameObject guanbtn;

    public void spin()
    {
        Psound.playsound(0);
        int coin = NewCelue.single.getSpinCoin();//140
        StartCoroutine(zhunandong(0, coin / 100));//1
        int coin100 = coin % 100;//40
        StartCoroutine(zhunandong(1, coin100 / 10));//4
        StartCoroutine(zhunandong(2, coin100 % 10));//0
        scjinbi.single.addcoin(coin, transform, 4);
        spinbtn.interactable = false;
        // The 5.5 second delay outlasts the slowest reel. Reel 2 runs 30 steps: 25 at 0.1 s plus
        // 0.15+0.2+0.25+0.3+0.35, about 3.75 s in total.
        Invoke("guanbi", 0.5f + 2 + 3);
        dailyjibi.dong();
        guanbtn.SetActive(false);
        //爆点 每日登录按钮点击 signin_web
        StasticsReporter.reportDailyBonusSigninVsNot(true);
        //爆点 连续签到天数
        StasticsReporter.reportDailyContinuousLogin();
    }

    private void guanbi()
    {
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
        dailyjibi.jinbi.Clear();
        Spesale.open(false);
    }

    //关闭按钮
    public void guan()
    {
        Psound.playsound(0);
        guanbi();
        //爆点 每日登录按钮点击 later
        StasticsReporter.reportDailyBonusSigninVsNot(false);
    }

    /// <summary>
    /// btn[n] and btn[n + 3] are paired strips in column x (-240, 0 or 240) that scroll down 240
    /// units each step. They then snap back, with the lower strip taking the upper's digit, so the
    /// motion looks continuous. Reel n runs d = 20 + 5n steps and slows by 0.05 s over the last
    /// five; the digit set at step d - 1 is num, which is the one left showing.
    /// </summary>
    IEnumerator zhunandong(int n, int num)
    {
        int i = 0;
        int x = 240 * (n - 1);
        int z = randif(0);
        text[n + 3].text = z + "";
        int d = 20 + 5 * n;
        float t = 0.1f;
        while (true)
        {
            //设置数字可以动之前的参数
            btn[n].DOLocalMoveY(-240f, t).SetEase(Ease.Linear);
            btn[n + 3].DOLocalMoveY(0f, t).SetEase(Ease.Linear);
            yield return new WaitForSeconds(t);
            i++;

            if(i == d)
            {
                break;
            }
            //下面重设
            btn[n].anchoredPosition = new Vector2(x,0);
            btn[n + 3].anchoredPosition = new Vector2(x, 240);
            text[n].text = z + "";
            if (i > d - 6)
            {
                t += 0.05f;
            }

            if(i == d - 1)
            {
                z = num;
            }
            else
            {
                z = randif(z);
            }
            text[n + 3].text = z + "";
        }
    }

    /// <summary>
    /// Returns a digit 0-9 that differs from n, so every step visibly changes the reel.
    /// </summary>
    private int randif(int n)
    {
        while (true)
        {
            int i = Random.Range(0, 10);
            if (i != n)
            {
                return i;
            }
        }
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        // spin hides guanbtn, so the back action does nothing once the reels start.
        if (guanbtn.activeSelf)
        {
            base.tyback();
            guan();
        }
    }
}
