/*
 * Sets up and migrates the saved PlayerPrefs state at launch. A first install, detected by a
 * missing Totalcoin key, gets defaults from init and then an app check from getUserApp. Every
 * launch assigns usertype4_0 once, counts launches, and runs migration steps, including
 * cleanWordTest, whenever the stored banben differs from banbenNow by more than 0.01.
 * LanguageSetting runs last. init writes banben equal to banbenNow, so a fresh install skips the
 * migration block on its first launch.
 */
using UnityEngine;

public class GameData {

	public static void Start () {

		//새로운 유저가 들어왔을때 초기화
		if (PlayerPrefs.HasKey ("Totalcoin") == false) {

			init ();

			// init has just stored lbanben as banbenNow, so the check inside getUserApp passes on
			// a first install.
			getUserApp();
		}

		if(!PlayerPrefs.HasKey("usertype4_0"))
		{
			// Random.Range with int arguments excludes the upper bound, so the bucket is 0 to 9.
			int usertype = Random.Range(0,10);
			PlayerPrefs.SetInt("usertype4_0",usertype);
			PlayerPrefs.Save();
		}
		
		// 로그인 횟수 체크
		int launch = PlayerPrefs.GetInt ("launch");
		launch++;
		PlayerPrefs.SetInt ("launch",launch);

		// 버전이 업데이트 됐을때 초기화
		float banben = PlayerPrefs.GetFloat("banben");
		if (Mathf.Abs (banben - banbenNow) > 0.01f) {

			// 스킨 설정추가 

			if(!PlayerPrefs.HasKey("Themetype"))
			{
				PlayerPrefs.SetInt("Themetype",0);
			}


			// This branch applies when banben is below about 4.39, e.g. 4.2. Otherwise the second
			// branch applies only below about 4.59, and only when the NowlArr[0] key holds 265.
			if(4.4f-banben >0.01f)
			{
				PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
				PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
			}else if(4.6f-banben>0.01f && PlayerPrefs.GetInt(ShareClass.NowlArr[0])==265)
			{
				PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
				PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
			}
			cleanWordTest ();

			// The 0.1 margin means only banben below about 4.3 gets here. An hsales of 8 to 13
			// gains 1 and one above 13 gains 2, so 10 becomes 11 and 14 becomes 16.
			if(4.4f-banben>0.1f)
			{

				int hsales = PlayerPrefs.GetInt("hsales");
				if(hsales>0)
				{
					StasticsReporter.reportUsebigbuyType(1);
				}
				if(hsales>7 && hsales <14)
				{
					hsales++;
				}else if(hsales >13)
				{
					hsales+=2;
				}
				PlayerPrefs.SetInt("hsales",hsales);

				NewCelue.IsbigR();

			}
	
		
			// An existing user reaching this block without a language key gets 0 here, so
			// LanguageSetting below leaves it untouched.
			if(!PlayerPrefs.HasKey("language"))
			{
				
				PlayerPrefs.SetInt("language",0);
			}
			else
			{
				bool ispurchased = PlayerPrefs.GetInt("hsales")>0;
				int languageNowTemp = PlayerPrefs.GetInt("language");
				string languageStrTemp = ShareClass.languestr[languageNowTemp];
				StasticsReporter.reportPurchasedorNotForbanben(ispurchased,languageStrTemp);
			}


			//话痨任务
			PlayerPrefs.SetInt("huaciyd",1);


			string contry = PlayerPrefs.GetString("Contry");
			if(contry.Equals("in"))
			{
				PlayerPrefs.DeleteKey ("discounthinttime4_4");
				int discountType = Random.Range(0, 100) % 2;
				PlayerPrefs.SetInt("discounttype4_6", discountType);
				StasticsReporter.reportHintDiscountUser();
			}
		
		}
		// Runs on every launch but writes only when no language key exists, which is the case on a
		// first install.
		LanguageSetting ();
	}

	private static void cleanWordTest()
	{
		int mixType = PlayerPrefs.GetInt("pkwordtest4_7");
		if(mixType > 0)
		{
			PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
			PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
		}
		PlayerPrefs.DeleteKey("pkwordtest4_7");

		
		float wbanben = PlayerPrefs.GetFloat ("banben");
		// Runs only when the stored banben is at least about 4.99; word test types 1 and 3 then
		// clear the same progress keys as the step above.
		if (5.0f - wbanben < 0.01f) {

			int mixTeyps = PlayerPrefs.GetInt ("wordtest4_8");

			if (mixTeyps == 1 || mixTeyps == 3) {
				PlayerPrefs.DeleteKey (ShareClass.FinishWarr [0]);
				PlayerPrefs.DeleteKey (ShareClass.EwkeyArr [0]);
				PlayerPrefs.DeleteKey ("wordtest4_8");
			}
		}


	}

	//近期适应修改语言版安装时的系统语言设定
	private static void LanguageSetting()
	{
		if(!PlayerPrefs.HasKey("language"))
		{
			
			SystemLanguage sysLanguage = Application.systemLanguage;
			
			string contry = PlayerPrefs.GetString("Contry");
			
			// The system language is checked before the Contry string, so a German-language device
			// with Contry nl still gets 1.
			if(sysLanguage == SystemLanguage.German)
			{
				PlayerPrefs.SetInt("language",1);
			}
			else if(sysLanguage == SystemLanguage.French)
			{
				PlayerPrefs.SetInt("language",2);

			}else if(sysLanguage == SystemLanguage.Italian){
				PlayerPrefs.SetInt("language",3);
				
			}
			else if (sysLanguage == SystemLanguage.Spanish)
			{
				PlayerPrefs.SetInt("language",4);
			}else if(contry =="nl")
			{
				PlayerPrefs.SetInt("language",5);
			}else if(contry =="dk")
			{
				PlayerPrefs.SetInt("language",6);
			}
			else
			{
				PlayerPrefs.SetInt("language",0);	
			}
			
		}
	}

	//获取用户安装的app
	private static void getUserApp()
	{
		//패키지명으로 앱 설치여부 확인
		float l_banben = PlayerPrefs.GetFloat("lbanben");
		
		if(Mathf.Abs(banbenNow - l_banben)<0.01f)
		{
			string[] targetPackages = new string[10]
			{
				"com.facebook.katana",
				"com.facebook.lite",
				"com.snapchat.android",
				"com.facebook.orca",
				"jp.naver.line.android",
				"com.whatsapp",
				"com.imo.android.imoim",
				"com.skype.raider",
				"com.google.android.gm",
				"com.tencent.mm"
			};
			string[] appNames = new string[10]
			{
				"Facebook",
				"Facebook.lite",
				"snapchat",
				"Messenger",
				"LINE",
				"whatsapp",
				"imo",
				"Skype",
				"Gmail",
				"wechat"
			};
			bool hasapp = false;
			
			// Reports the display name at the same index of appNames for each installed package,
			// then sends one extra User report if any package matched.
			for(int i=0;i<targetPackages.Length;i++)
			{
				if(DeadMosquito.AndroidGoodies.AndroidShare.IsAppInstalled(targetPackages[i]))
				{
					hasapp = true;
					StasticsReporter.reportUserAppInstalled(appNames[i]);
				}
			}
			if(hasapp)
			{
				StasticsReporter.reportUserAppInstalled("User");
			}
		}
	}



	/// <summary>
	/// Holds the defaults for a first install; Start calls this only when Totalcoin is absent, so
	/// existing values are not reset here.
	/// </summary>
	private static void init()
	{
		PlayerPrefs.SetInt("Totalcoin",0);
		PlayerPrefs.SetInt("Sound",1);
		PlayerPrefs.SetInt("Music",0);
		PlayerPrefs.SetInt("hsales",0);
		PlayerPrefs.SetFloat("lbanben",GameData.banbenNow);
		PlayerPrefs.SetFloat("banben",GameData.banbenNow);
		PlayerPrefs.SetString("anzhuandate",System.DateTime.Now.ToShortDateString());
		
		PlayerPrefs.SetInt("Nohints",0);

		PlayerPrefs.SetInt("Tosc",0);
		
		PlayerPrefs.SetInt("launch",0);
		PlayerPrefs.SetInt("RateL",0);
		
		PlayerPrefs.SetInt("Themetype",1);


	}
	/// <summary>
	/// Compared with the stored banben using a 0.01 tolerance to decide whether migration runs.
	/// </summary>
	public const float banbenNow =  5.2f;
}
