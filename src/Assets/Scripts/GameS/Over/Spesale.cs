/*
 * Displays a timed special offer. The static open checks touches and remaining time, then
 * instantiates either Spesale or SpesaleTwenty depending on chelue.buyid. Start fills prices,
 * coins and bonus from chelue and loads localized sprites, and OnEnable picks a hint text.
 * FixedUpdate copies the countdown from Special.single and scales the popup away once that text is
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using DG.Tweening;
using System.Collections;
using Language;

public class Spesale : tanchuang
{

    public Text timeText;
    public Text nowM;
    public Text oldM;
    public Text coin;

    public Image adobj;

    public Image title;
    public Text youhui;

    public bool oldf;//是否是过去

    public Text tishi;
    public GameObject lizi;

    void Start()
    {
        nowM.text = "$ " + chelue.nowM.ToString();
        oldM.text = "$ " + chelue.oldM.ToString();
        coin.text = chelue.speCoinNum.ToString();
        youhui.text = "+" + chelue.Extr;
        init();
    }

    private void init()
    {
        string adress = null;
        // oldf chooses between the tejiatitle and special-title sprite sets, each suffixed with
        // the current language number.
        if (oldf)
        {
            adress = "tejiatitle-" + ShareClass.languageNow;
            title.sprite = MySprite.GetLanguesprite(adress);
        }
        else
        {
            adress = "special-title-" + ShareClass.languageNow;
            title.sprite = MySprite.GetLanguesprite(adress);
        }
        adress = "ADS-" + ShareClass.languageNow + "-1";
        adobj.sprite = MySprite.GetLanguesprite(adress);
    }

    public void buy()
    {
        //购买相关代码            
        Psound.playsound(0);
        // The product index is buyid minus one. buyid 19, the case that opens SpesaleTwenty
        // instead, maps to 18, the index SpesaleTwenty.buy requests directly.
        UnityInAppsIntegration.THIS.BuyProductID(chelue.buyid - 1);
        backAction(transform);
        lizi.SetActive(false);
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }

    //关闭按钮
    public void guan()
    {
        Psound.playsound(0);
        backAction(transform);
        lizi.SetActive(false);
    }
    public static void open(bool flag)
    {
        // A press with more than one finger opens nothing.
        if (Input.touchCount > 1)
        {
            return;
        }

        // flag true is a button press and plays the click sound. flag false is an automatic
        // opening, as from SlotDay, and is skipped when less than one second of offer time
        // remains.
        if (flag)
        {
            Psound.playsound(0);
        }
        else
        {
            if (shangcParent.timeSecond() < 1)
            {
                return;
            }
        }

        if(chelue.buyid == 19)
        {
            CreatPrefabsForName("SpesaleTwenty");
        }
        else
        {
            CreatPrefabsForName("Spesale");
        }

        StasticsReporter.buytype = "Others";
        StasticsReporter.reportGamebtn("SpecialOffer");
    }


    private void OnEnable()
    {
        nowPopup = this;
        // A total offer time of 0 hides the timer's parent container.
        if (shangcParent.SpecialOfferTotalTime == 0)
        {
            timeText.transform.parent.gameObject.SetActive(false);
        }

        // A nonzero hsales hides the ad image and uses hint special1. Otherwise TodayspecialId 18
        // selects special2 and anything else selects special0.
        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            adobj.gameObject.SetActive(false);
            tishi.text = LanguageService.Instance.GetStringByKey("special1", string.Empty);
        }
        else if(PlayerPrefs.GetInt("TodayspecialId")==18)
        {
            tishi.text = LanguageService.Instance.GetStringByKey("special2", string.Empty);
        }
        else
        {
            tishi.text = LanguageService.Instance.GetStringByKey("special0", string.Empty);
        }
    }

    IEnumerator timerun()
    {
        int time = shangcParent.timeSecond();//时间
        while (time > 0)
        {
            // Splits the seconds into parts: 3725 gives 1, 2 and 5, shown as 01:02:05. Values up
            // to 3600 drop the hour field, so 125 shows 02:05.
            int h = time / 3600;
            int m = (time - h * 3600) / 60;
            int s = time % 60;
            if (time > 3600)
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

        transform.DOScale(0f, 0.3f).OnComplete(() =>
        {
            gameObject.SetActive(false);
            ShareClass.zhepanlset(false);
        });
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }

    private void FixedUpdate()
    {
        // Mirrors the shared Special countdown on each physics step. An empty string means the
        // offer ended, so the popup shrinks to zero over 0.3 s and disables itself.
        timeText.text = Special.single.timeText.text;

        if (string.IsNullOrEmpty(timeText.text))
        {
            transform.DOScale(0f, 0.3f).OnComplete(() =>
            {
                gameObject.SetActive(false);
                ShareClass.zhepanlset(false);
            });
        }
    }
}
