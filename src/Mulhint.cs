/*
 * Runs the letter-hint button and single-cell hints on the word grid. init chooses seletkey
 * through keyletter, getKeyNumdic and SelectLetterSecond. mulhints pays with a guided free use, a
 * stored lucky count or coins, and reveals every cell holding that letter. Each reveal marks its
 * cell at once, so hintEndIsTrue and FrogAndUFO.hint treat it as revealed while the letter appears
 * 0.5 s later.
 */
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

	/// <summary>
	/// Cells matched by the last letter hint, revealed or not, kept so fhKuang can clear their
	/// pulse and frames.
	/// </summary>
	private List<ValueParent> hintV = new List<ValueParent>();

	public Sequence d;

	private int coinnum;

	private bool btncanUse;

	/// <summary>
	/// 0 while mulhints runs, counting fhKuang calls made then; -1 afterwards, when fhKuang clears
	/// the highlight.
	/// </summary>
	private int fhactionflag;

	/// <summary>
	/// True for the first, guided letter hint, which costs nothing.
	/// </summary>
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

	/// <summary>
	/// Type 0 refreshes the regular hint label, any other value the letter-hint label. A positive
	/// stored lucky count shows as xN instead of the price.
	/// </summary>
	public void replaceText(int type = 0)
	{
		int lucky = 0;
		if (type == 0)
		{
			lucky = PlayerPrefs.GetInt("luckhint4_4");
			if (lucky > 0)
			{
				luckh.text = $"x{lucky}";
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
			lucky = PlayerPrefs.GetInt("luckletterhint4_4");
			if (lucky > 0)
			{
				luckL.text = $"x{lucky}";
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

	public void init(bool frogGuide)
	{
		if (!NewCelue.single.MulActive())
		{
			return;
		}
		string[] parts = ReadPuzzle.puzzleW.Split('-');
		string letters = parts[0];
		if ((frogGuide && !PlayerPrefs.HasKey("mulhintLV")) || (letters.Length < 4 && PlayerPrefs.GetInt("wordtest5_1") == 0) || (PlayerPrefs.HasKey("letterhintsprice5_2") && PlayerPrefs.GetInt("letterhintsprice5_2") == 0) || !ShareClass.isUseLfAndLH52Vs43)
		{
			mulhintTran.gameObject.SetActive(value: false);
			return;
		}
		// A stored price overrides the one NewCelue derives from the puzzle letter count.
		if (!PlayerPrefs.HasKey("letterhintsprice5_2"))
		{
			coinnum = NewCelue.single.GetLetterHintsCoins(letters.Length);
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
		// A missing mulhintLV means first use: guided and free. A value from another level is
		// reset to -1; mulhints stores the current level on use.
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
		// The shop opens only when coins are short and neither a guided use nor a lucky letter
		// hint can pay.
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

	/// <summary>
	/// Splits the puzzle letters into those seen once (w) and repeated ones (pairs). Example: HELLO
	/// gives w = H, E, O and pairs = L. haspair appends pairs to w; the result says whether any
	/// letter repeats.
	/// </summary>
	public bool keyletter(out List<char> w, bool haspair = false)
	{
		List<char> singles = new List<char>();
		List<char> pairs = new List<char>();
		string[] parts = ReadPuzzle.puzzleW.Split('-');
		string letters = parts[0];
		foreach (char letter in letters)
		{
			if (pairs.Contains(letter))
			{
				continue;
			}
			if (singles.Contains(letter))
			{
				pairs.Add(letter);
				singles.Remove(letter);
			}
			else
			{
				singles.Add(letter);
			}
		}
		if (haspair)
		{
			singles.AddRange(pairs);
		}
		w = singles;
		return pairs.Count > 0;
	}

	/// <summary>
	/// Totals each given letter across all level words; letters in no word get no entry.
	/// </summary>
	private Dictionary<char, int> getKeyNumdic(List<char> word)
	{
		Dictionary<char, int> counts = new Dictionary<char, int>();
		string[] levelWord = GameScene.single.LevelWord;
		foreach (string text in levelWord)
		{
			foreach (char w in text)
			{
				if (word.Contains(w))
				{
					if (counts.ContainsKey(w))
					{
						counts[w]++;
					}
					else
					{
						counts[w] = 1;
					}
				}
			}
		}
		return counts;
	}

	/// <summary>
	/// Picks letters whose total equals the highest count if the puzzle repeats a letter, else the
	/// second highest, then one at random. Counts A 4, B 2, C 2 without repeats give {4, 2}, so B
	/// or C. Equal maxima shift down, so {3, 3} fills both slots.
	/// </summary>
	public char SelectLetterSecond()
	{
		List<char> w = new List<char>();
		bool hasPairs = keyletter(out w);
		if (w.Count == 0)
		{
			keyletter(out w, haspair: true);
		}
		Dictionary<char, int> keyNumdic = getKeyNumdic(w);
		int[] highest = new int[2];
		foreach (int value in keyNumdic.Values)
		{
			if (value >= highest[0])
			{
				highest[1] = highest[0];
				highest[0] = value;
			}
			else if (value > highest[1])
			{
				highest[1] = value;
			}
		}
		int num = 0;
		num = ((!hasPairs) ? highest[1] : highest[0]);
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
		List<point> cells = new List<point>();
		for (int i = 0; i < GameScene.single.LevelWord.Length; i++)
		{
			string word = GameScene.single.LevelWord[i];
			for (int j = 0; j < word.Length; j++)
			{
				if (word[j] == seletkey)
				{
					cells.Add(new point(i, j));
				}
			}
		}
		return cells;
	}

	public void mulhints()
	{
		PlaySound.Psound.playsound(0);
		btncanUse = false;
		int lucky = PlayerPrefs.GetInt("luckletterhint4_4");
		// A guided use only clears isyd; otherwise a stored lucky letter hint is spent before
		// coins.
		if (!isyd)
		{
			if (lucky > 0)
			{
				lucky--;
				PlayerPrefs.SetInt("luckletterhint4_4", lucky);
				replaceText(1);
			}
			else
			{
				scjinbi.single.addcoin(-coinnum);
			}
			string[] parts = ReadPuzzle.puzzleW.Split('-');
			string letters = parts[0];
			StasticsReporter.reportLetterHintsPurchase(letters.Length, seletkey);
		}
		else
		{
			isyd = false;
		}
		PlayerPrefs.SetInt("mulhintLV", ShareClass.guan);
		hintV.Clear();
		List<ValueParent> shown = new List<ValueParent>();
		List<point> valueSelect = GetValueSelect();
		int count = valueSelect.Count;
		point a = new point(0, 0);
		for (int i = 0; i < count; i++)
		{
			a = valueSelect[i];
			ValueParent cell = GameScene.single.Wordv[a.x][a.y];
			hintV.Add(cell);
			if (cell.Vtype == 0)
			{
				hintaction(a, mulhintTran);
			}
			else
			{
				shown.Add(cell);
			}
		}
		// The reveals above already set Vtype, so a marker on one of these cells is caught now.
		FrogAndUFO.hint();
		fhactionflag = 0;
		if (shown.Count != hintV.Count)
		{
			hintEndIsTrue();
		}
		if (!GameScene.single.sucflag)
		{
			count = shown.Count;
			// fhKuang calls during the steps above only raise the flag. Frames are drawn only if
			// none came, and -1 lets the next fhKuang clear them.
			if (fhactionflag == 0)
			{
				if (hintV.Count > 0)
				{
					for (int j = 0; j < count; j++)
					{
						shown[j].kuanforyd(1);
					}
				}
				fhactionflag = -1;
			}
			// Matched cells pulse to 1.05 and 0.95 together, forward then back. On completion
			// scales reset and the button hides. Skipped once the level is solved.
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

	/// <summary>
	/// Completing d fires its OnComplete; then each cell's scale and frame reset and hintV empties.
	/// </summary>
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

	/// <summary>
	/// An unfinished word counts complete once none of its cells has Vtype 0; it is added to
	/// WordFinish and GameScene's setValue starts. When every word is finished, sucflag is set and
	/// zhepanl enabled, almost fully transparent.
	/// </summary>
	protected void hintEndIsTrue()
	{
		int wordCount = GameScene.single.LevelWord.Length;
		int last = 0;
		bool complete = false;
		List<string> wordFinish = GameScene.single.WordFinish;
		for (int i = 0; i < wordCount; i++)
		{
			string word = GameScene.single.LevelWord[i];
			if (wordFinish.Contains(word))
			{
				continue;
			}
			ValueParent[] cells = GameScene.single.Wordv[i];
			last = cells.Length - 1;
			complete = true;
			for (int j = last; j > -1; j--)
			{
				if (cells[j].Vtype == 0)
				{
					complete = false;
					break;
				}
			}
			if (complete)
			{
				wordFinish.Add(word);
				GameScene.single.WordFinish = wordFinish;
				StartCoroutine(GameScene.single.setValue(i, isHint: true));
				if (wordFinish.Count == wordCount)
				{
					GameScene.single.sucflag = true;
					ShareClass.zhepanlset(isopen: true);
					ShareClass.zhepanl.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.0001f);
				}
			}
		}
	}

	/// <summary>
	/// Clears any letter-hint highlight first, then reveals p and runs the same completion,
	/// progress and marker checks.
	/// </summary>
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
		string letter = GameScene.single.LevelWord[p.x][p.y].ToString();
		themeHint.Value = letter;
		Transform flyer = UnityEngine.Object.Instantiate(hintobj);
		flyer.SetParent(tranP);
		flyer.localScale = Vector3.one;
		flyer.localPosition = Vector2.zero;
		flyer.GetComponent<ArcMove>().end = GameScene.single.Wordv[p.x][p.y].transform.position;
		StartCoroutine(hintEnd(p));
	}

	private IEnumerator hintEnd(point p)
	{
		ValueParent value = GameScene.single.Wordv[p.x][p.y];
		// Set before the wait, so the cell counts as revealed during the 0.5 s before its letter
		// is shown.
		value.Vtype = 3;
		yield return new WaitForSeconds(0.5f);
		string letter = GameScene.single.LevelWord[p.x][p.y].ToString();
		value.setValue(letter, 1);
		if (hintpg != null)
		{
			Transform effect = UnityEngine.Object.Instantiate(hintpg);
			effect.SetParent(value.transform);
			effect.position = value.transform.position;
		}
	}
}
