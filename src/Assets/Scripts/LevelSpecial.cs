/*
 * A sale popup. Start picks a localized banner by ShareClass.languageNow and labels the button
 * with a fixed $1.99 price, and Open decides whether the popup appears. Buying asks
 * UnityInAppsIntegration for product index 9, then closes the popup the same way the close button
 * does.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;
public class LevelSpecial : tanchuang {
    public Image Adim;
    public Sprite[] Adspr;
	public Text btnText;
	static bool appopenFlag;
	// Use this for initialization
	void Start () {
		// Languages other than 1, 2 and 4 keep whatever sprite Adim already has.
		if(ShareClass.languageNow==1){//葡萄牙1
			Adim.sprite = Adspr[0];
		}else if(ShareClass.languageNow==2){//印尼2
			Adim.sprite = Adspr[1];
		}else if(ShareClass.languageNow==4){//法语4
			Adim.sprite = Adspr[2];
		}
		btnText.text = LanguageService.Instance.GetStringByKey ("NOW", string.Empty)+" $ 1.99";
    }

	public static bool Open(){
		// ProcessPurchase stores a nonzero hsales after any purchase, so once anything is bought
		// the popup never shows again.
		if (PlayerPrefs.GetInt ("hsales") != 0) {
			return false;
		}
		// appopenFlag is static and never saved, so this path fires at most once per app run, and
		// it does not advance the level counter.
		if(!appopenFlag &&PlayerPrefs.GetInt ("appOpen5_1")==1){//
			appopenFlag = true;
			CreatPrefabsForName ("LevelSpecial");
			return true;
		}//
		int playnum = PlayerPrefs.GetInt ("specoallevel5_1");
		playnum++;
		PlayerPrefs.SetInt ("specoallevel5_1",playnum);
     	// The counter is saved before the check, so the popup shows on the 10th, 25th and 50th
     	// counted calls only, and never after the 50th.
     	switch(playnum){
		case 10:CreatPrefabsForName ("LevelSpecial");return true;
		case 25:CreatPrefabsForName ("LevelSpecial");return true;
		case 50:CreatPrefabsForName ("LevelSpecial");return true;
		}
		return false;//
    }
    public void buy()
    {
        PlaySound.Psound.playsound(0);
        UnityInAppsIntegration.THIS.BuyProductID (9);//价格          
        guan();
    }
    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(this.transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);

    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guan();
    }

}
