/*
 * Gates the dictionary view of a word behind a one-time purchase, saved in PlayerPrefs under
 * en_wordbuy. When the word is not owned, Open keeps the word and its hidden positions in static
 * fields and spawns this popup. Start prices the popup, buy or guan set backtype, and callback
 * routes on that value. Save loads the owned list lazily, so it must run before hasbuy is read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DictionaryBuy : tanchuang
{
	public Text coin,luck;
	static List<string> hasbuy;
	int type;
	int backtype;
	int cost;
	static string word;
	/// <summary>
	/// Only the first call, while buystr is null, reads the stored comma-joined list. A non-null
	/// str is then appended both to the list and to the saved string.
	/// </summary>
	static void Save(string str = null)
	{
		if(buystr==null)
        {
			buystr = PlayerPrefs.GetString("en_wordbuy");
			if (buystr != null && buystr != string.Empty)
			{
				hasbuy = new List<string>(buystr.Split(','));
			}
			else
			{
				hasbuy = new List<string>();
			}
		}

		if (str != null)
		{
			hasbuy.Add(str);
			buystr += "," + str;
			PlayerPrefs.SetString("en_wordbuy", buystr);
		}
	}

	static string buystr = null;
	static List<int> finishnum = new List<int>();
	/// <summary>
	/// A null alist marks the word as owned and shows it with nothing hidden. Otherwise an owned
	/// word opens with alist starred, and an unowned one waits on this popup.
	/// </summary>
	public static void Open(string str,List<int> alist=null)
	{
		if (alist == null)
		{
			Save(str);
			DictionaryPanl.Open(str, new List<int>());
		}
		else
		{
			Save(null);
			if (hasbuy.Contains(str))
			{
				DictionaryPanl.Open(str, alist);
			}
			else
			{
				word = str;
				finishnum = alist;
				CreatPrefabsForName("DictionaryBuy");
			}
		}
	}

	private void Start()
    {
		PlayerPrefs.SetInt("havedicyd", 1);
		int keysi = PlayerPrefs.GetInt("huacipand4_3");
		PlayerPrefs.SetInt("huacipand4_3", keysi+1);
		int hidden = finishnum.Count;
		cost = NewCelue.single.GetDefinition(hidden);
		int sluck = PlayerPrefs.GetInt("luckdefine4_4");
		if(hidden == 0 && sluck>0)
        {
			coin.gameObject.SetActive(false);
			luck.gameObject.SetActive(true);
			luck.text = "x 1";
        }
		else
        {
			coin.gameObject.SetActive(true);
			luck.gameObject.SetActive(false);
			coin.text = cost.ToString();
		}
		// type 0 means nothing is hidden, which is the only case where one luck item replaces the
		// coin cost.
		type = hidden == 0 ? 0 : 1;
		StasticsReporter.reportDic(type);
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

	/// <summary>
	/// n becomes backtype: 0 close, 1 bought, 2 short of coins. A close with nothing hidden becomes
	/// 3 when Hascash is true, or always in the editor.
	/// </summary>
	public void guan(int n=0)
    {
		PlaySound.Psound.playsound(0);
		backtype = n;
		bool panding = false;
		if (Application.isEditor)
		{
			panding = true;
		}
		else
		{
			panding = AD.ad.Hascash();
		}
		if (n == 0)
		{
			
            if (finishnum.Count == 0)
			{
				if (panding)
				{
					backtype = 3;
				}
			}
		}

        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        if (backtype == 2)
        {
            shangcParent.shangcbtn();
        }
        else if (backtype == 1)
        {
            DictionaryPanl.Open(word, finishnum);
			StasticsReporter.reportDic(type + 2);
			StasticsReporter.reportDicWord(word,type, hasbuy.Count-1);
        }
		else if(backtype == 3)
		{
			VideoWatchGetJieShi.Open( word, finishnum);
		}

	}

    public void buy()
    {
		int luckk = PlayerPrefs.GetInt("luckdefine4_4");
		// Luck is spent before coins. With type 0 and luckk 2, the word is bought even at 0 coins
		// and luckk is saved as 1.
		if (scjinbi.single.coin >= cost || (type==0 && luckk>0))
		{
			// A word with no definition closes without any charge.
			if (DictionaryValue.getV(word)!=null)
			{
				hasbuy.Add(word);
				buystr += "," + word;
				PlayerPrefs.SetString("en_wordbuy", buystr);
				guan(1);
				if (type == 0 && luckk > 0)
				{
					luckk -= 1;
					PlayerPrefs.SetInt("luckdefine4_4", luckk);
				}
				else
				{
					scjinbi.single.addcoin(-cost);
				}
			}
			else
            {
				guan();
			}
		}
        else
        {

            guan(2);
        }
    }

	public static void FreeBuy()
    {
		if (DictionaryValue.getV(word) != null)
		{
			hasbuy.Add(word);
			buystr += "," + word;
			PlayerPrefs.SetString("en_wordbuy", buystr);
		}
	}

	public static void OpenDicPanel()
    {
		DictionaryPanl.Open(word, finishnum);
	}
}
