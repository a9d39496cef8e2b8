/*
 * Offers a one-time purchase popup: Open checks stored counters before instantiating the
 * NormalTwenty prefab, and Start localizes its images and price button. buy and guan both close it
 * through backAction and hide lizi. The callback override deactivates the object and calls
 * ShareClass.zhepanlset(false).
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using Language;
public class NormalTwenty : tanchuang
{
    public GameObject lizi;
    public Image valueim;
    public Sprite vspr;

    public Image adim;

    public Text btnText;

    // Use this for initialization
    void Start()
    {
        // Language 0 keeps the prefab's sprites; any other language swaps in vspr and the
        // ADS-<language>-1 sprite.
        if (ShareClass.languageNow != 0)
        {
            valueim.sprite = vspr;
            string address = "ADS-" + ShareClass.languageNow + "-1";
            adim.sprite = MySprite.GetLanguesprite(address);
        }
        btnText.text=LanguageService.Instance.GetStringByKey("NOW",string.Empty)+" $ 1.99";
    }

    public static bool Open()
    {
        int dayanz = chelue.dayanz();
        // The popup needs hsales at 0 and dayanz at least 11, and then it only opens on the exact
        // specoallevel5_1 counts 3 or 20. A count of 4 or 21 returns false.
        if (PlayerPrefs.GetInt("hsales") != 0 || dayanz < 11)
        {
            return false;
        }
        int baocishu = PlayerPrefs.GetInt("specoallevel5_1");
        if (baocishu == 3 || baocishu == 20)
        {
            CreatPrefabsForName("NormalTwenty");
            return true;
        }
        return false;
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
    }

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
}
