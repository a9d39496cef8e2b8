/*
 * Decides whether to show the "hintDiscount" popup and fills it with a discount percentage. Isopen
 * asks isluckday and then stores today's date under a PlayerPrefs key, so once that key exists
 * Isopen never opens the popup again. When Isopen does not open the popup, it raises backevent so
 * callers carry on. Closing the popup clears the mask and raises the same event.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class Discount : tanchuang
{
	public static event DelSendMsg backevent;
	public Text content;

	public static bool isluckday() {
		if (NewCelue.single.Getcontry != "in")
			return false;
		// Without a stored date, the day qualifies only when today is the DiscountStoptime date.
		if (!PlayerPrefs.HasKey("discounthinttime4_4")) {
			if (DateTime.Now.Date != NewCelue.single.DiscountStoptime().Date) {
				return false;
			} else
				return true;

		} else {
			// With a stored date, any day other than the stop date overwrites it with today and
			// does not qualify.
			if (DateTime.Now.Date != NewCelue.single.DiscountStoptime().Date) {
				string	today = DateTime.Now.ToShortDateString();
				PlayerPrefs.SetString("discounthinttime4_4", today);
				return false;
			} else {
				string str = PlayerPrefs.GetString("discounthinttime4_4");
				DateTime t = Convert.ToDateTime(str);
				if (t.Date == DateTime.Now.Date)
					return true;
				else {
					return false;
				}
			}

		}
	}

	public static bool Isopen() {
		if (ShareClass.zhepanl.activeSelf)
			return false;
		if (isluckday() && !PlayerPrefs.HasKey("discounthinttime4_4")) {
			PlayerPrefs.SetString("discounthinttime4_4", DateTime.Now.ToShortDateString());
			tanchuang.CreatPrefabsForName("hintDiscount", 0f, true);
			return true;
        		} else {
			if (backevent!=null)
				backevent();
			return false;
		}
	}
        
	void Start() {
		int type = PlayerPrefs.GetInt("discounttype4_6");
		// Odd types give 50 and even types give 20; a missing key reads as 0, which gives 20.
		int percent = type % 2 != 0 ? 50 : 20;
		content.text = string.Format(Language.LanguageService.Instance.GetStringByKey("hintDisCountContent", string.Empty), percent);
	}

	public void guan() {
		PlaySound.Psound.playsound(0);
		backAction(transform, 0);
        
	}
	void OnEnable() {
		nowPopup = this;
	}

	protected override void callback() {
		ShareClass.zhepanlset(false);
		if (backevent != null)
			backevent();
	}
	public override void tyback() {
		base.tyback();
		guan();
	}
}
