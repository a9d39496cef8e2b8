/*
 * Shows a rate-for-coins popup once 75 levels are finished and the offer is still open, and
 * otherwise opens the video panel. The popup registers itself on the shared popup stack when
 * enabled and hides the mask once its close animation ends.
 */
using UnityEngine;

public class Freepanl : tanchuang {
    public static void isRate()
    {
        if (PlayerPrefs.GetInt (ShareClass.FINISHNUM) < 75) {
            VideoWatch.Open ();
            return;
        }
		bool offer = false;//

		// The offer appears at most five times. The first visit stores 1, and later visits raise
		// the count from 1 to 2 up to 4 to 5. Once it reaches 5 the video panel opens instead, and
		// setting "rted" in ratebtn stops the offer for good.
		if (!PlayerPrefs.HasKey ("rted") && !NewCelue.single.RateA) {			
			if (PlayerPrefs.HasKey ("scted")) {
				int time = PlayerPrefs.GetInt ("scted");
				if (time < 5) {
					time++;
					PlayerPrefs.SetInt ("scted", time);
					offer = true;
				}
			} else {//第一次登陆
				PlayerPrefs.SetInt ("scted", 1);
				offer = true;

			}
		} 
		if(offer){ 
			chuangj ();
		}else{
			VideoWatch.Open ();
		}
	}
	private static void chuangj(){
            CreatPrefabsForName("FreePanl");   
        

    }
    public void backbtn()
    {
        PlaySound.Psound.playsound(0);
        back();
 		
    }
    void back(){
        backAction(this.transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    public void ratebtn(){//评价中心
        PlaySound.Psound.playsound(0);
		PlayerPrefs.SetInt ("rted", 1);
        //评价按钮
		ShareClass.rate ();//进去商店评价

		StasticsReporter.reportRate("Freepanl");//数量统计
        //加200金币
        scjinbi.single.addcoin(200);
        int coinlong = PlayerPrefs.GetInt("coins_given");
        PlayerPrefs.SetInt("coins_given", coinlong + 200);
        backbtn();
    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        backbtn();
    }

}
