/*
 * Offers a remove-ads purchase popup. isAds shows it when NewCelue.single.isRemoveAds() allows and
 * reports whether it did, Start picks a localized image, and buy requests product 0 before closing
 * through guan.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using Language;

public class RemoveAds : tanchuang {
    public Image Adim;
    public Sprite[] Adspr;

    public Text btnText;
    // Use this for initialization
    void Start () {
		// Languages 1, 2 and 4 map to Adspr indexes 0, 1 and 2, so Adspr needs at least three
		// entries. Any other language keeps the prefab image.
		if(ShareClass.languageNow == 1)
        {
            Adim.sprite = Adspr[0];
        }else if (ShareClass.languageNow == 2)
        {
            Adim.sprite = Adspr[1];
        }
        else if (ShareClass.languageNow == 4)
        {
            Adim.sprite = Adspr[2];
        }
        // The price label is the localized NOW text followed by a fixed " $ 0.99".
        btnText.text = LanguageService.Instance.GetStringByKey("NOW", string.Empty) + " $ 0.99";

    }

    public static bool isAds()
    {
        if (NewCelue.single.isRemoveAds())
        {
            CreatPrefabsForName("RemoveAds");
            return true;
        }
        return false;
    }

    public void buy()
    {
        Psound.playsound(0);
        UnityInAppsIntegration.THIS.BuyProductID(0);
        guan();
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    public void guan()
    {
        Psound.playsound(0);
        backAction(transform);
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
