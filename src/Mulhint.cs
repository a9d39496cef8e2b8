using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Mulhint : MonoBehaviour
{
	public char seletkey = ' ';

	public static Mulhint single;

	public Transform mulhintTran;

	public Transform mulhintTran_NoLF;

	public Text mulText;

	public Text coinText;

	public Text luckL;

	public Transform hintTran;

	public Text hinttext;

	public Text luckh;

	public Transform hintobj;

	public Transform hintpg;

	private List<ValueParent> hintV = new List<ValueParent>();

	public Sequence d;

	private int coinnum;

	private bool btncanUse;

	private int fhactionflag;

	private bool isyd;

	public bool Isyd
	{
		get
		{
			return isyd;
		}
	}

	private void Awake()
	{
		single = this;
		replaceText(0);
		if (ShareClass.DailyGame)
		{
			mulhintTran.gameObject.SetActive(value: false);
		}
		if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0 && PlayerPrefs.HasKey("letterhintsprice5_2") && PlayerPrefs.GetInt("letterhintsprice5_2") != 0 && ShareClass.Theme != 0)
		{
			mulhintTran = mulhintTran_NoLF;
			luckL = mulhintTran_NoLF.transform.Find("Text").Find("LuckL").GetComponent<Text>();
			mulText = mulhintTran_NoLF.transform.Find("Letter").GetComponent<Text>();
			coinText = mulhintTran_NoLF.transform.Find("Text").Find("Text").GetComponent<Text>();
		}
	}

	public void replaceText(int type = 0)
	{
		int num = 0;
		if (type == 0)
		{
			num = PlayerPrefs.GetInt("luckhint4_4");
			if (num > 0)
			{
				luckh.text = $"x{num}";
				luckh.gameObject.SetActive(value: true);
				hinttext.gameObject.SetActive(value: false);
			}
			else
			{
				hinttext.text = NewCelue.single.GethintPrice().ToString();
				luckh.gameObject.SetActive(value: false);
				hinttext.gameObject.SetActive(value: true);
			}
		}
		else
		{
			num = PlayerPrefs.GetInt("luckletterhint4_4");
			if (num > 0)
			{
				luckL.text = $"x{num}";
				coinText.gameObject.SetActive(value: false);
				luckL.gameObject.SetActive(value: true);
			}
			else
			{
				coinText.text = coinnum.ToString();
				coinText.gameObject.SetActive(value: true);
				luckL.gameObject.SetActive(value: false);
			}
		}
	}

	public void init(bool flag)
	{
		if (!NewCelue.single.MulActive())
		{
			return;
		}
		string[] array = ReadPuzzle.puzzleW.Split('-');
		string text = array[0];
		if ((flag && !PlayerPrefs.HasKey("mulhintLV")) || (text.Length < 4 && PlayerPrefs.GetInt("wordtest5_1") == 0) || (PlayerPrefs.HasKey("letterhintsprice5_2") && PlayerPrefs.GetInt("letterhintsprice5_2") == 0) || !ShareClass.isUseLfAndLH52Vs43)
		{
			mulhintTran.gameObject.SetActive(value: false);
			return;
		}
		if (!PlayerPrefs.HasKey("letterhintsprice5_2"))
		{
			coinnum = NewCelue.single.GetLetterHintsCoins(text.Length);
		}
		else
		{
			coinnum = PlayerPrefs.GetInt("letterhintsprice5_2");
		}
		replaceText(1);
		mulhintTran.gameObject.SetActive(value: true);
		btncanUse = true;
		seletkey = SelectLetterSecond();
		mulText.text = seletkey.ToString();
		isyd = false;
		if (!PlayerPrefs.HasKey("mulhintLV"))
		{
			PlayerPrefs.SetInt("mulhintLV", -1);
			hintyd.yd(1);
			isyd = true;
		}
		else if (PlayerPrefs.GetInt("mulhintLV") != ShareClass.guan)
		{
			PlayerPrefs.SetInt("mulhintLV", -1);
		}
	}

	public void mulhintbtn()
	{
		if (!btncanUse)
		{
			return;
		}
		if (tanchuang.ishaveNowPopup())
		{
			tanchuang.nowPopup.tyback();
			coinText.text = "Free";
		}
		else
		{
			StasticsReporter.reportGamebtn("Hints");
		}
		if (scjinbi.single.coin < coinnum && !isyd && PlayerPrefs.GetInt("luckletterhint4_4") <= 0)
		{
			StasticsReporter._buy = true;
			StasticsReporter.buytype = "Hint&Hints";
			shangcParent.shangcbtn(flag: true);
		}
		else
		{
			mulhints();
			StasticsReporter.ReportHintUse4_7(1);
			StasticsReporter.ReportItemPriceUserTimes("LH");
		}
	}

	public bool keyletter(out List<char> w, bool haspair = false)
	{
		List<char> list = new List<char>();
		List<char> list2 = new List<char>();
		string[] array = ReadPuzzle.puzzleW.Split('-');
		string text = array[0];
		string text2 = text;
		foreach (char item in text2)
		{
			if (list2.Contains(item))
			{
				continue;
			}
			if (list.Contains(item))
			{
				list2.Add(item);
				list.Remove(item);
			}
			else
			{
				list.Add(item);
			}
		}
		if (haspair)
		{
			list.AddRange(list2);
		}
		w = list;
		return list2.Count > 0;
	}

	private Dictionary<char, int> getKeyNumdic(List<char> word)
	{
		Dictionary<char, int> dictionary = new Dictionary<char, int>();
		string[] levelWord = GameScene.single.LevelWord;
		foreach (string text in levelWord)
		{
			foreach (char w in text)
			{
				if (word.Contains(w))
				{
					if (dictionary.ContainsKey(w))
					{
						dictionary[w]++;
					}
					else
					{
						dictionary[w] = 1;
					}
				}
			}
		}
		return dictionary;
	}

	public char SelectLetterSecond()
	{
		List<char> w = new List<char>();
		bool flag = keyletter(out w);
		if (w.Count == 0)
		{
			keyletter(out w, haspair: true);
		}
		Dictionary<char, int> keyNumdic = getKeyNumdic(w);
		int[] array = new int[2];
		foreach (int value in keyNumdic.Values)
		{
			if (value >= array[0])
			{
				array[1] = array[0];
				array[0] = value;
			}
			else if (value > array[1])
			{
				array[1] = value;
			}
		}
		int num = 0;
		num = ((!flag) ? array[1] : array[0]);
		w.Clear();
		foreach (char key in keyNumdic.Keys)
		{
			if (keyNumdic[key] == num)
			{
				w.Add(key);
			}
		}
		if (w.Count == 1)
		{
			num = 0;
		}
		else
		{
			num = UnityEngine.Random.Range(0, w.Count);
		}
		return w[num];
	}

	private List<point> GetValueSelect()
	{
		List<point> list = new List<point>();
		for (int i = 0; i < GameScene.single.LevelWord.Length; i++)
		{
			string text = GameScene.single.LevelWord[i];
			for (int j = 0; j < text.Length; j++)
			{
				if (text[j] == seletkey)
				{
					list.Add(new point(i, j));
				}
			}
		}
		return list;
	}

	public void mulhints()
	{
		PlaySound.Psound.playsound(0);
		btncanUse = false;
		int num = PlayerPrefs.GetInt("luckletterhint4_4");
		if (!isyd)
		{
			if (num > 0)
			{
				num--;
				PlayerPrefs.SetInt("luckletterhint4_4", num);
				replaceText(1);
			}
			else
			{
				scjinbi.single.addcoin(-coinnum);
			}
			string[] array = ReadPuzzle.puzzleW.Split('-');
			string text = array[0];
			StasticsReporter.reportLetterHintsPurchase(text.Length, seletkey);
		}
		else
		{
			isyd = false;
		}
		PlayerPrefs.SetInt("mulhintLV", ShareClass.guan);
		hintV.Clear();
		List<ValueParent> list = new List<ValueParent>();
		List<point> valueSelect = GetValueSelect();
		int count = valueSelect.Count;
		point a = new point(0, 0);
		for (int i = 0; i < count; i++)
		{
			a = valueSelect[i];
			ValueParent valueParent = GameScene.single.Wordv[a.x][a.y];
			hintV.Add(valueParent);
			if (valueParent.Vtype == 0)
			{
				hintaction(a, mulhintTran);
			}
			else
			{
				list.Add(valueParent);
			}
		}
		FrogAndUFO.hint();
		fhactionflag = 0;
		if (list.Count != hintV.Count)
		{
			hintEndIsTrue();
		}
		if (!GameScene.single.sucflag)
		{
			count = list.Count;
			if (fhactionflag == 0)
			{
				if (hintV.Count > 0)
				{
					for (int j = 0; j < count; j++)
					{
						list[j].kuanforyd(1);
					}
				}
				fhactionflag = -1;
			}
			d = DOTween.Sequence();
			count = hintV.Count;
			for (int k = 0; k < count; k++)
			{
				d.Insert(0f, hintV[k].transform.DOScale(1.05f, 0.3f));
				d.Insert(0.5f, hintV[k].transform.DOScale(0.95f, 0.3f));
			}
			d.SetLoops(2, LoopType.Yoyo);
			d.OnComplete(delegate
			{
				int j2 = hintV.Count;
				for (int l = 0; l < j2; l++)
				{
					hintV[l].transform.localScale = Vector2.one;
				}
				d = null;
				mulhintTran.gameObject.SetActive(value: false);
			});
		}
		GameScene.single.jiluJINdu();
	}

	public void fhKuang()
	{
		if (fhactionflag > -1)
		{
			fhactionflag++;
			return;
		}
		if (hintV.Count == 0)
		{
			return;
		}
		d?.Complete();
		int i = 0;
		for (int count = hintV.Count; i < count; i++)
		{
			hintV[i].transform.localScale = Vector2.one;
			hintV[i].kuanforyd(0);
		}
		hintV.Clear();
		d = null;
	}

	protected void hintEndIsTrue()
	{
		int num = GameScene.single.LevelWord.Length;
		int num2 = 0;
		bool flag = false;
		List<string> wordFinish = GameScene.single.WordFinish;
		for (int i = 0; i < num; i++)
		{
			string text = GameScene.single.LevelWord[i];
			if (wordFinish.Contains(text))
			{
				continue;
			}
			ValueParent[] array = GameScene.single.Wordv[i];
			num2 = array.Length - 1;
			flag = true;
			for (int num3 = num2; num3 > -1; num3--)
			{
				if (array[num3].Vtype == 0)
				{
					flag = false;
					break;
				}
			}
			if (flag)
			{
				wordFinish.Add(text);
				GameScene.single.WordFinish = wordFinish;
				StartCoroutine(GameScene.single.setValue(i, isHint: true));
				if (wordFinish.Count == num)
				{
					GameScene.single.sucflag = true;
					ShareClass.zhepanlset(isopen: true);
					ShareClass.zhepanl.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.0001f);
				}
			}
		}
	}

	public void hint(point p)
	{
		fhKuang();
		hintaction(p, hintTran);
		hintEndIsTrue();
		GameScene.single.jiluJINdu();
		FrogAndUFO.hint();
	}

	private void hintaction(point p, Transform tranP)
	{
		string text = GameScene.single.LevelWord[p.x][p.y].ToString();
		themeHint.Value = text;
		Transform transform = UnityEngine.Object.Instantiate(hintobj);
		transform.SetParent(tranP);
		transform.localScale = Vector3.one;
		transform.localPosition = Vector2.zero;
		transform.GetComponent<ArcMove>().end = GameScene.single.Wordv[p.x][p.y].transform.position;
		StartCoroutine(hintEnd(p));
	}

	private IEnumerator hintEnd(point p)
	{
		ValueParent value = GameScene.single.Wordv[p.x][p.y];
		value.Vtype = 3;
		yield return new WaitForSeconds(0.5f);
		string str = GameScene.single.LevelWord[p.x][p.y].ToString();
		value.setValue(str, 1);
		if (hintpg != null)
		{
			Transform transform = UnityEngine.Object.Instantiate(hintpg);
			transform.SetParent(value.transform);
			transform.position = value.transform.position;
		}
	}
}
