/*
 * Runs a daily prize wheel popup. A caller invokes chuangj on the prefab, which clones it under
 * the shared overlay; the clone's open picks the prize slot n, starts the appear animation and the
 * lamp-stepping coroutine, and loads language sprites. Spain spins the wheel to slot n, pays that
 * slot's coins and closes the popup, while guanbi closes it without spinning; callback then hides
 * the overlay and calls Spesale.open(false). zhuanpactive, Spainaction and initim are virtual
 * hooks that Theme_LuckDay extends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static PlaySound;
using Language;

public class LuckDay : tanchuang
{
    public Spesale spe;
    public Transform wheeltran;//代表转盘对象
    public Button spainbtn;
    public Transform deng;
    public GameObject guanbtn;
    public Transform[] jinbis;

    private Image zhepanl;

    public Image titleim;

    private int n;

    protected int sudu = 1;//转盘转动快慢辨识

    public void chuangj(Spesale sp)
    {
        ShareClass.zhepanlset(true);
        // The clone keeps its world transform while being parented to the overlay, so its local
        // position and scale are reset right after.
        Transform zong = Instantiate(this.transform, ShareClass.zhepanl.transform, true);
        zong.localPosition = Vector2.zero;
        zong.localScale = Vector2.one;
        LuckDay xf = zong.GetComponent<LuckDay>();
        xf.spe = sp;
        // spe is set and open runs on the clone, not on the prefab this method was called on.
        xf.open();
    }

    private void open()
    {
        zhepanl = ShareClass.zhepanl.GetComponent<Image>();
        zhepanl.color = new Color(0, 0, 0, 0.8f);
        int draw = Random.Range(0, 1000);
        // 1000 divides evenly by 10, so draw is uniform over 0–9: n=0 10%, n=1 20% (1–2), n=2 10%,
        // n=3 10%, n=4 30% (5–7), n=5 20% (8–9).
        draw %= 10;
        if (draw == 0)
        {
            n = 0;
        }
        else if (draw < 3)
        {
            n = 1;
        }
        else if (draw == 3)
        {
            n = 2;
        }
        else if (draw == 4)
        {
            n = 3;
        }
        else if (draw < 8)
        {
            n = 4;
        }
        else
        {
            n = 5;
        }
        zhuanpactive();
        initim();
    }

    // 设置语言图片
    protected virtual void initim()
    {
        var sso = Resources.Load<SpriteScriptableObject>("Sprite/" + ShareClass.languageNow);
        sso.Init();
        titleim.sprite = sso.nameSpriteDir["daily-" + ShareClass.languageNow + "-0"];

        Image spinT = spainbtn.transform.Find("spinim").GetComponent<Image>();
        spinT.sprite = sso.nameSpriteDir["spin-" + ShareClass.languageNow + "-2"];
    }

    public void Spain()
    {
        spainbtn.interactable = false;
        Psound.playsound(0);
        int[] coin = new int[6] { 150, 30, 90, 120, 50, 75 };
        // Random.Range on ints excludes 25, so the offset is -25..24; 1800 adds five full turns
        // and each slot spans 60 degrees. Example: n=2 gives 1895..1944.
        int jiaodu = Random.Range(-25, 25) + n * 60 + 1800;
        wheeltran.DORotate(new Vector3(0, 0, jiaodu), 3f, RotateMode.FastBeyond360).SetEase(Ease.InOutQuad);
        // coin is indexed by n, so for example n=0 pays 150 and n=1 pays 30.
        scjinbi.single.addcoin(coin[n], jinbis[n], 3);
        // The 3f matches the spin tween's duration.
        backAction(transform, 3f + 1.6f);
        Spainaction();
        //爆点 每日登录按钮点击 signin_web
        StasticsReporter.reportDailyBonusSigninVsNot(true);
        //爆点 连续签到天数
        StasticsReporter.reportDailyContinuousLogin();
    }

    protected virtual void zhuanpactive()
    {
        appearAction(transform);
        // The coroutine is started by name so that Spainaction can stop it by the same string.
        StartCoroutine("dengzhuan");
    }

    protected virtual void Spainaction()
    {
        StopCoroutine("dengzhuan");
    }

    IEnumerator dengzhuan()
    {
        yield return new WaitForSeconds(0.3f);
        int angle = 0;
        while (true)
        {
            angle = (angle + 60) % 360;
            deng.localEulerAngles = new Vector3(0, 0, angle);
            // sudu is an int, so a speed of 3 shortens the 0.5 s step to about 0.167 s.
            yield return new WaitForSeconds(0.5f / sudu);
        }
    }

    public void guanbi()
    {
        Psound.playsound(0);
        backAction(transform);
        //爆点 每日登录按钮点击 later
        StasticsReporter.reportDailyBonusSigninVsNot(false);
    }

    protected override void callback()
    {
        base.callback();
        ShareClass.zhepanlset(false);
        // Restores the 0.4 overlay alpha after open raised it to 0.8.
        zhepanl.color = new Color(0, 0, 0, 0.4f);
        Spesale.open(false);
    }

    public override void tyback()
    {
        // Back-key input is ignored while the close button is hidden.
        if (guanbtn.activeSelf)
        {
            base.tyback();
            guanbi();
        }
    }

    private void OnEnable()
    {
        nowPopup = this;
    }
}
