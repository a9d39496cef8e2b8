/*
 * Shows a daily gift of coins with a pulsing gift button. The static giftday decides whether a
 * gift is due from the stored "giftday" date or, on the first check, from the stored version. When
 * a gift is due it sets the static startcoin flag for the first-run gift and creates the panel.
 * Start and giftbtn read that flag to choose the text and the coin amount, and the panel closes
 * itself 1.5 seconds after the gift is claimed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class giftPanl : tanchuang
{
    public Button giftiamge;
    public Text gifttext;
    public Text content;
    Sequence ying;
    Vector3 vec = new Vector3(1.1f, 1.1f, 1);
    Vector3 vec1 = new Vector3(1, 1, 1);

    /// <summary>
    /// Static so the value set in giftday survives until the created panel's Start and giftbtn read
    /// it; giftday resets it to false on each call.
    /// </summary>
    private static bool startcoin;

    void Start()
    {
        string st;
        if (startcoin)
        {
            st = Language.LanguageService.Instance.GetStringByKey("Giftcontent1", string.Empty);
        }
        else
        {
            st = Language.LanguageService.Instance.GetStringByKey("Giftcontent", string.Empty);
        }
        content.text = st;
        ShareClass.zhepanlset(true);
        gameObject.SetActive(true);
        appearAction(transform);
        ying = DOTween.Sequence();
        ying.Append(giftiamge.transform.DOScale(vec, 0.5f));
        ying.Append(giftiamge.transform.DOScale(vec1, 0.5f));
        // Each cycle scales the button up to 1.1 over 0.5 s and back to 1 over 0.5 s, and -1
        // repeats it forever until the tween is killed.
        ying.SetLoops(-1);
    }

    public static bool giftday()
    {
        startcoin = false;
        int giftType = 0;
        //0不显示触发Daily
        //1基础版
        //2强化版
        if (PlayerPrefs.HasKey("giftday"))
        {
            string giftday = PlayerPrefs.GetString("giftday");
            System.DateTime T1 = System.Convert.ToDateTime(giftday);
            // A stored date of today or earlier makes the basic gift due; a future date shows
            // nothing.
            if (T1.Date <= System.DateTime.Now.Date)
            {
                giftType = 1;
            }
        }
        else if(PlayerPrefs.GetFloat("lbanben")-3.8f>0.09f)
        {
            PlayerPrefs.SetString("giftday", System.DateTime.Now.ToShortDateString());
            giftType = 2;
            startcoin = true;
        }
        if (giftType > 0)
        {
            tuisong.genxingGiftday();
            if (giftType == 1)
            {
                // For the basic gift, dailytype is zeroed so callers that check dailytype > 1 do
                // not also open the daily panel.
                Daily.dailytype = 0;
            }
            CreatPrefabsForName("GiftPanl", 0f, true);
        }
        return giftType > 0;
    }

    public void giftbtn()
    {
        ying.Kill(false);
        giftiamge.interactable = false;
        // The basic gift is a fixed 200 coins; the first gift takes its amount from NewCelue
        // instead.
        int giftgold = 200;
        if (startcoin)
        {
            giftgold = NewCelue.single.GetInitCoins();
        }
        scjinbi.single.addcoin(giftgold, giftiamge.transform);
        string sss = Language.LanguageService.Instance.GetStringByKey("giftcoin", string.Empty);
        gifttext.text = string.Format(sss, giftgold);
        gifttext.gameObject.SetActive(true);
        // Invoke finds the method by its name, so the private guan must keep that exact name.
        Invoke("guan", 1.5f);
    }

    private void guan()
    {
        PlaySound.Psound.playsound(0);
        ying.Kill(false);
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
