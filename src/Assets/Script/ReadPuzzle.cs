/*
 * Loads the current language's level list into levelword, plus two lookup tables keyed by a
 * level's first field, and serves per-level data through readGuan. init must run first, because
 * initLanguage(-1) reads the language pref and syncs saved progress before loading. English loads
 * daily challenge data and reads its extra and special words from separate files. Other languages
 * take them from extra fields on each level line. readGuan and readDailybonus write the shared
 * static fields moreW, sW and puzzleW.
 */
using UnityEngine;
using System.Collections.Generic;


public class ReadPuzzle {
	/// <summary>
	/// Dic holds the values readGuan puts into moreW, and sDic the values it puts into sW;
	/// initLanguage clears both on every call.
	/// </summary>
	private static Dictionary<string,string> Dic  = new Dictionary<string, string>();
	private static Dictionary<string,string> sDic  = new Dictionary<string, string>();

	public static string puzzleW;
	public static string moreW;
	public static string sW;

	private static string[] Country = new string[7]{"English/en_wordlevels","German/de_wordlevels","French/fr_wordlevels","Italy/it_wordlevels",
		"Spain/es_wordlevels","Holland/nl_wordlevels", "Denmark/dk_wordlevels"};

	//===========================
	//daily challenge
	private static Dictionary<string,string> dailyDic  = new Dictionary<string, string>();
	private static LevelBean[] dailyleve;

	public static string[] levelword;

	public static void init()
	{
				initLanguage (-1);
				StasticsReporter.reportTimeOpen ();
				Daily.isdadly ();
				DictionaryValue.init ();
	}

		private static void DailyChallengeInit()
		{
			// A filled dailyDic marks the data as loaded, so later English loads skip this.
			if (dailyDic.Count != 0)
				return;

			string str = Generalfunction.instance.readtxt ("test_levels");
			// Wraps the text so that JsonUtility maps it onto the item field of dailyJson.
			str = "{\"item\":" + str + "}";
			dailyJson levels = JsonUtility.FromJson<dailyJson>(str);
			dailyleve = levels.item.LevelItems;

			string wstr = Generalfunction.instance.readtxt ("dailybonus");
			
			string[] pp =wstr.Split(new char[] {'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			
			for(int i=0;i<pp.Length;i++)
			{
				string[] s = pp[i].Split(new char[] {'-'});
				
				// Dictionary.Add throws on a repeated key, so each first field in the file must be
				// unique.
				dailyDic.Add(s[0],s[1]);
			}
		}
		public static LevelBean GetdailyLevel(int n)
		{
			return dailyleve [n];
		}
	//===========================


	public static void initLanguage(int n)
	{
		// Passing a language index skips reading the pref, so ShareClass.languageNow and the saved
		// progress stay as they are.
		if (n == -1) {
			ShareClass.languageNow = PlayerPrefs.GetInt ("language"); 
			n = ShareClass.languageNow;
			tongbujdu();
		}
		Dic.Clear ();
		sDic.Clear ();
		if (n == 0) {
			initEnglish ();
		} else
			initOther (n);
	}


	private static void tongbujdu()
	{
		if (!PlayerPrefs.HasKey(ShareClass.NOWL))
		{
			int finishNu = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
			PlayerPrefs.SetInt(ShareClass.NOWL,finishNu);
		}
		int n = PlayerPrefs.GetInt(ShareClass.NOWL);
		// Afterwards FINISHNUM is never below NOWL, e.g. FINISHNUM 30 and NOWL 42 leave both at
		// 42.
		if(PlayerPrefs.GetInt(ShareClass.FINISHNUM)<n)
		{
			PlayerPrefs.SetInt(ShareClass.FINISHNUM,n);
		}

	}



	public static void initOther(int n)
	{
		string str = Generalfunction.instance.readtxt (Country [n]);
		levelword = str.Split (new char[]{'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i=0; i<levelword.Length; i++) {
			// A line A-B-C-D keeps A-B in levelword and stores C in sDic and D in Dic, each under
			// key A. Empty fields add nothing. A repeated key in sDic is logged and also skips the
			// Dic step.
			string[] w = levelword [i].Split (new char[]{'-'});

			levelword [i] = w [0] + "-" + w [1];
			if (w [2] != string.Empty) {
				if (sDic.ContainsKey (w [0])) {
					Debug.LogError (w [0]);
					continue;
				}
				sDic.Add (w [0], w [2]);
			}

			if (w [3] != string.Empty) {
				if (Dic.ContainsKey (w [0])) {
					Debug.LogError (w [0]);
				} else
					Dic.Add (w [0], w [3]);
			}
		}

	}

	public static void initEnglish()
	{

		DailyChallengeInit ();
		string str;

		// A nonzero wordtest5_1 takes the EnglishOtherSlect path, which loads its own _B and _S
		// files instead.
		if (PlayerPrefs.GetInt ("wordtest5_1") == 0) {

			string path = (PlayerPrefs.GetInt ("hardlevelslect4.6") == 1 ? "English/levelhard" : "English/level words");
			
			str = Generalfunction.instance.readtxt (path);
			
			levelword = str.Split (new char[]{'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		} else {
			EnglishOtherSlect ();
			return;
		}

		str = Generalfunction.instance.readtxt ("English/extra words");
		
		string[] pp =str.Split(new char[] {'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		
		for(int i=0;i<pp.Length;i++)
		{
			string[] s = pp[i].Split(new char[] {'-'});
			
			Dic.Add(s[0],s[1]);
		}
		str = Generalfunction.instance.readtxt ("English/Special words");
	
		string[] sss =str.Split(new char[] {'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		
		for(int i=0;i<sss.Length;i++)
		{
			string[] s = sss[i].Split(new char[] {'-'});
			
			sDic.Add(s[0],s[1]);
		}
	}




	/// <summary>
	/// Reloads only levelword and leaves both tables as they were.
	/// </summary>
	public static void InitTestHard()
	{
		string path = (PlayerPrefs.GetInt ("hardlevelslect4.6") == 1 ? "English/levelhard" : "English/level words");
		string str = Generalfunction.instance.readtxt (path);
		levelword = str.Split (new char[]{'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
	}


		//处理英文另外数据
		private static void EnglishOtherSlect()
		{
		int selectType = PlayerPrefs.GetInt ("wordtest5_1");
		string pathA = string.Format ("English/{0}",StasticsReporter.Wordtestarr[selectType]);
		string str = Generalfunction.instance.readtxt (pathA);

		levelword = str.Split (new char[]{'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);

	
			str = Generalfunction.instance.readtxt (string.Format("English/{0}_B",StasticsReporter.Wordtestarr[selectType]));
			
			string[] pp =str.Split(new char[] {'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			
			for(int i=0;i<pp.Length;i++)
			{
				string[] s = pp[i].Split(new char[] {'-'});
				
				Dic.Add(s[0],s[1]);
			Debug.Log(s[0]);
			}
			
			//特殊单词
			str = Generalfunction.instance.readtxt (string.Format("English/{0}_S",StasticsReporter.Wordtestarr[selectType]));
			
			string[] sss =str.Split(new char[] {'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			
			for(int i=0;i<sss.Length;i++)
			{
				string[] s = sss[i].Split(new char[] {'-'});
				
				sDic.Add(s[0],s[1]);
			Debug.Log(s[0]);
			}
		
		}


	public static void readGuan(int guan)
	{
		// Clearing moreW and sW first stops a previous level's values from carrying over when this
		// level has no entry.
		moreW = null;
		sW = null;
		string[] str = levelword[guan].Split(new char[] {'-'});

		puzzleW = levelword[guan];



		if (Dic.ContainsKey (str [0])) {
						moreW = Dic [str [0]];
				} 






		if (sDic.ContainsKey (str [0])) {
						sW = sDic [str [0]];
				} 




	}

	public static void readDailybonus(string str)
	{
		// Leaves moreW unchanged when the key is absent.
		if (dailyDic.ContainsKey (str)) {
			moreW = dailyDic [str];
		} 
	}
}
