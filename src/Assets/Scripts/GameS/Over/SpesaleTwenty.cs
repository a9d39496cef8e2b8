/*
 * Shows the special-offer variant that Spesale.open picks when chelue.buyid is 19, and buy
 * requests product 18. Like Spesale, it localizes its title and ad sprites, mirrors the
 * Special.single countdown in FixedUpdate and shrinks away when that text becomes empty. buy and
 * guan both close through backAction and hide lizi.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using DG.Tweening;
using System.Collections;
using Language;

public class SpesaleTwenty : tanchuang
{
    public Text timeText;
    public GameObject lizi;
    public Image valueim;
    public Sprite vspr;

    public Image adim;

    public bool oldf;//是否是过去
    public Image title;
    // Use this for initialization
    void Start()
    {
        // Only non-zero languages swap sprites. Language 0 keeps the prefab's own value, title and
        // ad images, whatever oldf is.
        if (ShareClass.languageNow != 0)
        {
            valueim.sprite = vspr;

            string adress = null;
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
            adim.sprite = MySprite.GetLanguesprite(adress);
        }
    }

    public void buy()
    {
        Psound.playsound(0);
        UnityInAppsIntegration.THIS.BuyProductID(18);
        backAction(transform);
        lizi.SetActive(false);
        // wtobuy is set to 1 right after BuyProductID is called.
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }

    private void OnEnable()
    {
        nowPopup = this;
        // Hides the timer's parent when the offer has no total time.
        if (shangcParent.SpecialOfferTotalTime == 0)
        {
            timeText.transform.parent.gameObject.SetActive(false);
        }
    }

    IEnumerator timerun()
    {
        int time = shangcParent.timeSecond();//时间
        while (time > 0)
        {
            // For example, 125 seconds gives m 2 and s 5 and shows 02:05. Above 3600 the hour
            // field is added.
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


    //关闭按钮
    public void guan()
    {
        Psound.playsound(0);
        backAction(transform);
        lizi.SetActive(false);
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }

    private void FixedUpdate()
    {
        // Copying from Special.single keeps both offer popups on one clock. Empty text triggers
        // the 0.3 s shrink and deactivation.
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
