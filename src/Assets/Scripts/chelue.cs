/*
 * Works out the daily special offer. On the first call of each new day since install, teCelue
 * sends the daily reports, picks an offer id from purchase count, install age and country, and
 * stores it. Later calls on the same day reload that id. The static price, original price,
 * extra-bonus and coin fields are then read from three parallel tables indexed by id minus 9.
 */
using UnityEngine;
using System;
public class chelue {
	public static bool countryA = false;
	public static bool usertype = false;//true小白用户，false:不是小白用户
	public static int freenumb = 12;
	public static int freetime = 60;//免费时间缓存60分钟
	public static int freecoin = 20;

	static private void dayeach()
	{
	 //更新最后时间
		if(dayanz() - PlayerPrefs.GetInt("drdata") > 1){
			
			// This runs only when more than one day has passed since the last recorded day, so
			// consecutive days keep the "serialday4_7" key.
			PlayerPrefs.DeleteKey ("serialday4_7");	
		}
		PlayerPrefs.SetInt("drdata",dayanz());
		StasticsReporter.reportLevelNumDay();
		StasticsReporter.reportCoinHaveFordr();
		StasticsReporter.reportCoinGivenAndPurchase();
		StasticsReporter.reportDicisUse();
		StasticsReporter.reportLuckyWheelDailyOrLevel(0);
		StasticsReporter.ReportVideoDaily();
	}
	public static Boolean isfourday(){//4天内
		int anzdaycha = dayanz();

		if(anzdaycha < 4){
			return true;
		}
		return false;
	}

	// 返回安装时间到现在的天数
	public static int dayanz()
	{
		// Counts whole days only: the string goes through Convert.ToDateTime and TimeSpan.Days
		// truncates, so 3 days 23 hours gives 3.
		string onedate = PlayerPrefs.GetString("anzhuandate");
		DateTime  olddate = Convert.ToDateTime(onedate);
		TimeSpan sp = DateTime.Now - olddate;     
		return sp.Days;
	}


	// TodayspecialId
	public static void teCelue(){
		// On the first run, or when dayanz differs from the stored day, the daily work and a new
		// offer pick run and the open counter resets to 0. On the same day the stored id is
		// reloaded and the counter goes up by one.
		if (!PlayerPrefs.HasKey("drdata")) {//初始化
			dayeach();//最后时间drdata
			TadayTeid();
			PlayerPrefs.SetInt ("appOpen5_1", 0);//应用初次打开期间为0，否则为1
		}else {
			int olday = PlayerPrefs.GetInt ("drdata");
			if (olday != dayanz()) {
				dayeach();//最后时间drdata
				TadayTeid();//判断大礼包
				PlayerPrefs.SetInt ("appOpen5_1", 0);//应用初次打开期间为0，否则为1
			} else {
				buyid = PlayerPrefs.GetInt ("TodayspecialId");
				int daynum = PlayerPrefs.GetInt ("appOpen5_1");
				PlayerPrefs.SetInt ("appOpen5_1", daynum + 1);
			}
		}
	// The tables hold 11 entries, so ids 9 to 19 map to indices 0 to 10; an id under 9 is forced
	// to 10.
	if (buyid < 9) {
			buyid = 10;
	}
		nowM = nowMarr [buyid - 9];
		oldM = oldMarr [buyid - 9];
		Extr = Extrarr [buyid - 9];

		if (buyid == 16) {
			speCoinNum = 1100;//送金币1100
		} else 
		{
			// Example: id 10 reads oldM 3.99, giving 3.99*250+250 = 1247.5, which is truncated to
			// 1247.
			speCoinNum = (int)oldM * 250 + 250;
		}
	}
	private static float[] nowMarr = new float[]{//new
		0.99f,1.99f,2.99f,4.99f,9.99f,19.99f,49.99f,
		1.99f,1.99f,0.99f,1.99f
	};
	private static float[] oldMarr = new float[]{//new
		1.99f,3.99f,5.99f,10.99f,22.99f,49.99f,139.99f,
		4.39f,	4.99f,2.99f,39.99f
	};
	private static string[] Extrarr = new string[]{//new
		"100","100","100","120","130","150","180",
		"120","150","200","1900"
	};


	public static int buyid = 0;//大礼包id
	public static float nowM = 0;//新价格   
	public static float oldM = 0;//原价
	public static string Extr = null;//额外赠送


	public static int speCoinNum =  0;//大礼包赠送金币数
	/// <summary>
	/// With no purchases the id follows install age. Day 1 gives 18. Other days under 12 give 10,
	/// except that in "nz", "za" or "in" days 2 and 3 give 16 and day 4 gives 17. Days 12 to 19
	/// give 9, and later days give 19. isold stays false, so only the day count decides.
	/// </summary>
	static void TadayTeid(){
		bool isold = false;
		var country = PlayerPrefs.GetString ("Contry");

        // "hsales" is the purchase count. Zero takes the install-age branch, while other counts
        // pick a base of 11 to 14 and add speAdd's result.
        int pursales = PlayerPrefs.GetInt("hsales");
        int seed = DateTime.Now.Second*1111;
        UnityEngine.Random.InitState(seed);
        int rutimerand = UnityEngine.Random.Range(0, 10);
        if (pursales == 0)
        {
            int currentDay = dayanz ();
            if (currentDay < 12)
            {
                buyid = 10;
                if ((currentDay > 1 && currentDay < 5))
                {
                    if (country == "nz" || country == "za" ||country == "in")
                    {
                        if (currentDay == 4)
                        {
                            buyid = 17;
                        }else{
                            buyid = 16;
                        }
                    }
                }
                if (currentDay == 1)
                {
                    buyid = 18;
                }
            } else if (currentDay < 20 || isold) {
                buyid = 9;
            } else {
                buyid = 19;
            }
        } else if(pursales == 15 ||(pursales >5 && pursales < 9))
        {
            buyid = 14 + NewCelue.single.speAdd(7);
        } else if(pursales == 5||pursales==14)
        {
            buyid = 14 + NewCelue.single.speAdd(6);
        }else if(pursales == 4 || pursales == 13)
        {
            buyid = 13 + NewCelue.single.speAdd(5);
        }  else if(pursales == 3 || pursales == 12)
        {
            buyid = 12 + NewCelue.single.speAdd(4);
        }else if(pursales == 2 || pursales == 11)
        {
            buyid = 11 + NewCelue.single.speAdd(3);
        }
        else if(pursales == 10 || pursales == 17 || pursales == 16
            )
        {
            buyid = 11 + NewCelue.single.speAdd(2);
        }else
        {
            buyid = 11 + NewCelue.single.speAdd(1);
        }
        PlayerPrefs.SetInt("TodayspecialId",buyid);  
	}
}
