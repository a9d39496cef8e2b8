/*
 * Builds the chapter and pack layout from per-language text assets and maps level indices to
 * packs. read fills pagename from the first line and packname from the rest. It then calls
 * GuanWordMaxL, which scans ReadPuzzle.levelword, so levels must already be loaded. packValue,
 * packNow and packFinish encode the same pack boundaries, one set for English and one for the
 * other languages.
 */
using UnityEngine;
using System.Collections.Generic;


public class ReadChapter : MonoBehaviour {
	/// <summary>
	/// Indexed by ShareClass.languageNow, so the order must match language values 0 to 6.
	/// </summary>
	private static string[] Langue = new string[7]{"English/English_chapter","German/de_chapters","French/fr_chapters","Italy/it_chapters",
		"Spain/es_chapters", "Holland/nl_chapters", "Denmark/dk_chapters"};


	// 페이지네임 저장
	public static List<string> pagename = new List<string>();
	
	public static List<string> packname = new List<string>();
	
	public static void read()
	{
		packname.Clear();
		pagename.Clear();
		TextAsset binFile = Resources.Load (Langue[ShareClass.languageNow]) as TextAsset;
		
		string txt = binFile.text;
		
		// Empty entries are dropped, so CRLF line endings do not produce blank lines.
		string[] pp = txt.Split(new char[] {'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		
		string[] a = pp[0].Split(new char[] {','});
		
		pagename.AddRange(a);
		
		for (int i =1; i<pp.Length; i++) {
			
			a=pp[i].Split(new char[] {','});
			packname.AddRange(a);
		}
		GuanWordMaxL ();
	}

	// 챕터 가장 긴 단어
	private static void GuanWordMaxL()
	{
		int n = ShareClass.Packnum;

		ShareClass.Maxletter.Clear ();

		for (int i=0; i<n; i++) {
			
			int[] aa = (int[])packValue(i);
			
			int swltter = 0;


			// Finds the longest first field among the level lines in the pack's range, e.g. pack 0
			// scans indices 0 to 4.
			for (int k=aa[0]; k<aa[0]+aa[1];k++)
			{
				string[] s = ReadPuzzle.levelword[k].Split(new char[] {'-'});

				if(s[0].Length >swltter)
				{
					swltter = s[0].Length;
				}
			}

			ShareClass.Maxletter.Add(swltter);
		}


	}

	/// <summary>
	/// Returns the start index and the level count. English packs hold 5, 5, 10 and 15 levels, then
	/// 20 each up to index 955 and 40 each after that; e.g. pack 49 starts at 935 and ends where
	/// pack 50 starts, at 955. Other languages use 5, then 10 each up to 165, 20 each up to 365,
	/// then 30.
	/// </summary>
	public static System.Array  packValue(int n)
	{
		int[] packValue = new int[2];

		if (ShareClass.languageNow == 0) {
				
						if (n < 2) {
								packValue [0] = 5 * n;
								packValue [1] = 5;
						} else if (n == 2) {
								packValue [0] = 10;
								packValue [1] = 10;
						} else if (n == 3) {
								packValue [0] = 20;
								packValue [1] = 15;
						} else if (n < 50) {
								packValue [0] = 35 + (n - 4) * 20;
								packValue [1] = 20;
			
						} else {
								packValue [0] = 955 + (n - 50) * 40;
								packValue [1] = 40;
						}
				} else {
						if (n == 0) {
								packValue [0] = 0;
								packValue [1] = 5;
						} else if (n < 17) {
								packValue [0] = 5 + (n - 1) * 10;
								packValue [1] = 10;
						} else if (n < 27) {
								packValue [0] = 165 + (n - 17) * 20;
								packValue [1] = 20;
						} else {
								packValue [0] = 365 + (n - 27) * 30;
								packValue [1] = 30;
						}
				}

		return packValue;
	}



	public static System.Array packProgress(int n)
	{
		int[] packP = new int[2];
		
		int finishnum = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
		
		int[] temp = (int[])packValue(n);

		packP[1] =temp[1];
		// Gives progress within the pack. A result of 0, e.g. finishnum 55 at the start of English
		// pack 5, is shown as the full count of 20.
		packP[0] = finishnum-temp[0];
		if(packP[0]==0)
		{
			packP[0] = packP[1];
		}
		return packP;
	}

	/// <summary>
	/// Inverts packValue, e.g. English level 60 gives 4 + 25 / 20 = 5; the default of -1 reads
	/// FINISHNUM.
	/// </summary>
	public static void packNow(int guan= -1)
	{
		if (guan == -1)
			guan = PlayerPrefs.GetInt (ShareClass.FINISHNUM);
	
		int packnew = 0;
		if (ShareClass.languageNow == 0) {
			if (guan < 10) {
				packnew = guan / 5;
		
			} else if (guan < 20) {

				packnew = 2;

			} else if (guan < 35) {

				packnew = 3;
			} else if (guan < 955) {

				packnew = 4 + (guan - 35) / 20;
			} else {
				packnew = 50 + (guan - 955) / 40;
			}
		} else {
			if (guan < 5) {
				packnew = 0;
	
			} else if (guan < 165) {
		
				packnew = (guan - 5) / 10 + 1;
		
			} else if (guan < 365) {
			
				packnew = (guan - 165) / 20 + 17;
			} else {
				packnew = (guan - 365) / 30 + 27;
			}
		}
		ShareClass.Pack = packnew;
	}

	public static bool packFinish(int n)
	{
		if (ShareClass.languageNow == 0) {
						if (n < 955) {
								switch (n) {
								case 4:
								case 9:
								case 19:
										return true;
								default:
										break;
								}

								// True for the last index of a 20-level pack, such as 34 or 54. In
								// C#, (14 - 34) % 20 is 0, so 14, which lies inside pack 2, is
								// excluded explicitly.
								if ((n - 34) % 20 == 0 && n != 14)
						return true;
						else
								return false;
				} else {
			
						return (n - 954) % 40 == 0;
				}
		} else {
						if (n < 165) {
								// Matches the last index of each 10-level pack, from 4 up to 164.
								return (n - 4) % 10 == 0;
						} else if (n < 365) {
				
								return (n - 4) % 20 == 0;
				
						} else {
								return (n - 364) % 30 == 0;
				}
		}
	}
}
