using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrogAndUFO : MonoBehaviour
{
	public gameCtroP game;

	protected Vector2 endPosition = Vector2.zero;

	protected float hight;

	protected point wordP = new point(0, 0);

	protected bool NotM;

	protected static FrogAndUFO single;

	private static int catchnum;

	public Image disappearIm;

	public Sprite[] disArr;

	protected float delay;

	public static void report()
	{
		if (catchnum == 0)
		{
			return;
		}
		StasticsReporter.reportUFOCatch(catchnum);
		catchnum = 0;
	}

	public static Transform Getsingle
	{
		get
		{
			return single.transform;
		}
	}

	public static void DontPlay()
	{
		if (single != null)
		{
			UnityEngine.Object.Destroy(single.gameObject);
			UnityEngine.Object.Destroy(single.disappearIm.gameObject);
		}
	}

	public virtual void init(float size)
	{
	}

	public static void hint()
	{
		if (single != null)
		{
			single.hintaction();
		}
	}

	private void hintaction()
	{
		if (game.Wordv[wordP.x][wordP.y].Vtype == 0)
		{
			return;
		}
		addcoin();
		string text = game.LevelWord[wordP.x];
		List<string> list = new List<string>();
		NotM = true;
		list = getSlect();
		if (list.Contains(text))
		{
			if (list.Count > 1)
			{
				list.Remove(text);
			}
			else
			{
				letterPosion(wordP.x, wordP.y + 1);
				afterGain(first: false);
				return;
			}
		}
		if (NotM && list.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, list.Count);
			Wordposition(list[index]);
		}
		afterGain(first: false);
	}

	public static void WordFinish()
	{
		if (single != null)
		{
			single.gainreFerP(first: false);
		}
	}

	protected void gainreFerP(bool first)
	{
		if (game.LevelWord.Length == game.WordFinish.Count)
		{
			addcoin();
			return;
		}
		NotM = true;
		if (!first)
		{
			ValueParent valueParent = game.Wordv[wordP.x][wordP.y];
			if (valueParent.Vtype == 0)
			{
				letterPosion(wordP.x, wordP.y + 1);
			}
			else
			{
				addcoin();
			}
		}
		if (NotM)
		{
			string text = game.LevelWord[wordP.x];
			List<string> list = getSlect();
			if (list.Contains(text) && list.Count > 1)
			{
				list.Remove(text);
			}
			int index = UnityEngine.Random.Range(0, list.Count);
			Wordposition(list[index]);
		}
		afterGain(first);
	}

	private List<string> getSlect(string word = "")
	{
		List<string> list = new List<string>();
		List<string> list2 = new List<string>();
		int num = game.LevelWord.Length - 1;
		int num2 = game.LevelWord[num].Length;
		bool flag = true;
		for (int num3 = game.LevelWord.Length - 1; num3 > -1; num3--)
		{
			string text = game.LevelWord[num3];
			flag = true;
			if (text.Length == num2)
			{
				if (!game.WordFinish.Contains(text) && !text.Equals(word))
				{
					list2.Add(text);
				}
			}
			else
			{
				num2 = text.Length;
				flag = false;
			}
			if (!flag)
			{
				if (list2.Count > list.Count)
				{
					list.Clear();
					list2.ForEach(delegate(string _s)
					{
						list.Add(_s);
					});
				}
				list2.Clear();
				if (!game.WordFinish.Contains(text))
				{
					list2.Add(text);
				}
			}
			if (num3 == 0 && list2.Count > list.Count)
			{
				list.Clear();
				list2.ForEach(delegate(string _s)
				{
					list.Add(_s);
				});
			}
		}
		return list;
	}

	protected virtual void afterGain(bool first)
	{
	}

	private void addcoin()
	{
		StartCoroutine(disappear());
		catchnum++;
		taskInformation.instance.FrogTotal += 1;
	}

	private void getTiaozhengweizhi()
	{
		Transform transform = game.Wordv[wordP.x][wordP.y].transform;
		Vector2 vector = transform.position;
		base.transform.SetParent(transform.parent);
		RectTransform rectTransform = base.transform as RectTransform;
		int num = -750;
		if (vector.x > 0f)
		{
			num = 750;
		}
		rectTransform.anchoredPosition = new Vector2(num, 0f);
		rectTransform.SetParent(transform);
	}

	private void letterPosion(int n, int num = 0)
	{
		ValueParent[] array = game.Wordv[n];
		for (int i = num; i < array.Length; i++)
		{
			if (array[i].Vtype == 0)
			{
				if (wordP.y != i)
				{
					NotM = false;
				}
				wordP.y = i;
				base.transform.SetParent(array[i].transform);
				array[i].transform.SetAsLastSibling();
				break;
			}
		}
	}

	private void Wordposition(string str)
	{
		int num = 0;
		string[] levelWord = game.LevelWord;
		for (int i = 0; i < levelWord.Length; i++)
		{
			if (game.LevelWord[i].Equals(str))
			{
				num = i;
				if (wordP.x != num)
				{
					NotM = false;
				}
				wordP.x = num;
				break;
			}
		}
		letterPosion(num);
	}

	private IEnumerator disappear()
	{
		Transform parant = game.Wordv[wordP.x][wordP.y].transform;
		float time = (float)wordP.y * 0.05f - 0.1f;
		if (time < 0f)
		{
			time = 0f;
		}
		delay = 0.4f + time;
		yield return new WaitForSeconds(time);
		disappearIm.transform.SetParent(parant);
		disappearIm.transform.localPosition = Vector3.zero;
		disappearIm.gameObject.SetActive(true);
		getTiaozhengweizhi();
		scjinbi.single.addcoin(NewCelue.single.UfoCoin(), parant, 0.2f, false);
		for (int i = 0; i < 8; i++)
		{
			disappearIm.sprite = disArr[i];
			yield return new WaitForSeconds(0.05f);
		}
		disappearIm.gameObject.SetActive(false);
		if (game.sucflag)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			UnityEngine.Object.Destroy(disappearIm.gameObject);
			single = null;
		}
	}
}
