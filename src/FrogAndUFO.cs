/*
 * Moves one marker across the cells of the level's word grid and rewards the player when a
 * revealed letter lands under it. The live instance sits in the static single, so hint, WordFinish
 * and DontPlay act on it. After a hint or a finished word, the marker is caught once its cell
 * (wordP) has a nonzero Vtype: addcoin counts the catch and plays disappear. Then getSlect,
 * Wordposition and letterPosion choose a new unrevealed cell, and afterGain lets a subclass
 * animate the move.
 */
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

	/// <summary>
	/// x indexes game.LevelWord and game.Wordv; y is the letter within that word.
	/// </summary>
	protected point wordP = new point(0, 0);

	/// <summary>
	/// Set true before a relocation and cleared by Wordposition or letterPosion when wordP actually
	/// changes, so afterGain can tell a move from a stay.
	/// </summary>
	protected bool NotM;

	protected static FrogAndUFO single;

	private static int catchnum;

	public Image disappearIm;

	public Sprite[] disArr;

	protected float delay;

	/// <summary>
	/// Sends the catches counted since the last call and resets the count; at zero nothing is sent.
	/// </summary>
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
		// Vtype 0 marks a still unrevealed cell; the marker reacts only once its own cell is
		// revealed.
		if (game.Wordv[wordP.x][wordP.y].Vtype == 0)
		{
			return;
		}
		addcoin();
		string word = game.LevelWord[wordP.x];
		List<string> candidates = new List<string>();
		NotM = true;
		candidates = getSlect();
		// If the current word is the only candidate, the marker stays in it and steps to the next
		// unrevealed letter after its own.
		if (candidates.Contains(word))
		{
			if (candidates.Count > 1)
			{
				candidates.Remove(word);
			}
			else
			{
				letterPosion(wordP.x, wordP.y + 1);
				afterGain(first: false);
				return;
			}
		}
		if (NotM && candidates.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, candidates.Count);
			Wordposition(candidates[index]);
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
		// With every word finished there is nowhere to move, so the marker is only caught.
		if (game.LevelWord.Length == game.WordFinish.Count)
		{
			addcoin();
			return;
		}
		NotM = true;
		// On first placement wordP (0,0) is not checked. Later, a still hidden cell makes the
		// marker step forward in its word; a revealed one means a catch.
		if (!first)
		{
			ValueParent cell = game.Wordv[wordP.x][wordP.y];
			if (cell.Vtype == 0)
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
			string word = game.LevelWord[wordP.x];
			List<string> candidates = getSlect();
			if (candidates.Contains(word) && candidates.Count > 1)
			{
				candidates.Remove(word);
			}
			int index = UnityEngine.Random.Range(0, candidates.Count);
			Wordposition(candidates[index]);
		}
		afterGain(first);
	}

	/// <summary>
	/// Walks LevelWord backwards in runs of adjacent equal-length words and returns the largest
	/// run's unfinished words; a tie keeps the run nearer the end. Example: [ab, cd, efg, hij, klm]
	/// with nothing finished gives {klm, hij, efg}. If all are finished the list is empty.
	/// </summary>
	private List<string> getSlect(string word = "")
	{
		List<string> largest = new List<string>();
		List<string> group = new List<string>();
		int last = game.LevelWord.Length - 1;
		int length = game.LevelWord[last].Length;
		bool sameLength = true;
		for (int i = game.LevelWord.Length - 1; i > -1; i--)
		{
			string candidate = game.LevelWord[i];
			sameLength = true;
			if (candidate.Length == length)
			{
				if (!game.WordFinish.Contains(candidate) && !candidate.Equals(word))
				{
					group.Add(candidate);
				}
			}
			else
			{
				length = candidate.Length;
				sameLength = false;
			}
			if (!sameLength)
			{
				if (group.Count > largest.Count)
				{
					largest.Clear();
					group.ForEach(delegate(string _s)
					{
						largest.Add(_s);
					});
				}
				group.Clear();
				if (!game.WordFinish.Contains(candidate))
				{
					group.Add(candidate);
				}
			}
			// The first word ends the last run without a length change, so that run is compared
			// here.
			if (i == 0 && group.Count > largest.Count)
			{
				largest.Clear();
				group.ForEach(delegate(string _s)
				{
					largest.Add(_s);
				});
			}
		}
		return largest;
	}

	protected virtual void afterGain(bool first)
	{
	}

	private void addcoin()
	{
		// disappear runs up to its first yield at once, so delay is set before afterGain starts a
		// jump.
		StartCoroutine(disappear());
		catchnum++;
		taskInformation.instance.FrogTotal += 1;
	}

	private void getTiaozhengweizhi()
	{
		Transform cell = game.Wordv[wordP.x][wordP.y].transform;
		Vector2 pos = cell.position;
		// SetParent keeps world position, so the ±750 offset set under the cell's parent survives
		// the move under the cell.
		base.transform.SetParent(cell.parent);
		RectTransform rect = base.transform as RectTransform;
		int x = -750;
		if (pos.x > 0f)
		{
			x = 750;
		}
		rect.anchoredPosition = new Vector2(x, 0f);
		rect.SetParent(cell);
	}

	private void letterPosion(int n, int from = 0)
	{
		ValueParent[] cells = game.Wordv[n];
		for (int i = from; i < cells.Length; i++)
		{
			if (cells[i].Vtype == 0)
			{
				if (wordP.y != i)
				{
					NotM = false;
				}
				wordP.y = i;
				base.transform.SetParent(cells[i].transform);
				cells[i].transform.SetAsLastSibling();
				break;
			}
		}
	}

	private void Wordposition(string str)
	{
		int index = 0;
		string[] levelWord = game.LevelWord;
		for (int i = 0; i < levelWord.Length; i++)
		{
			if (game.LevelWord[i].Equals(str))
			{
				index = i;
				if (wordP.x != index)
				{
					NotM = false;
				}
				wordP.x = index;
				break;
			}
		}
		letterPosion(index);
	}

	private IEnumerator disappear()
	{
		// Taken before the wait, so it stays the cell of the catch even after wordP moves on.
		Transform parant = game.Wordv[wordP.x][wordP.y].transform;
		// The wait grows with the letter index: y 4 gives 0.1 s, and y 0 gives -0.1, clamped to 0.
		// delay adds the 0.4 s of the eight 0.05 s frames.
		float time = wordP.y * 0.05f - 0.1f;
		if (time < 0f)
		{
			time = 0f;
		}
		delay = 0.4f + time;
		yield return new WaitForSeconds(time);
		disappearIm.transform.SetParent(parant);
		disappearIm.transform.localPosition = Vector3.zero;
		disappearIm.gameObject.SetActive(true);
		// wordP may already hold the new cell, so the marker is placed beside that cell before it
		// jumps in.
		getTiaozhengweizhi();
		scjinbi.single.addcoin(NewCelue.single.UfoCoin(), parant, 0.2f, false);
		for (int i = 0; i < 8; i++)
		{
			disappearIm.sprite = disArr[i];
			yield return new WaitForSeconds(0.05f);
		}
		disappearIm.gameObject.SetActive(false);
		// Once the level is solved, the marker and its image are destroyed and single cleared, so
		// later static calls do nothing.
		if (game.sucflag)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			UnityEngine.Object.Destroy(disappearIm.gameObject);
			single = null;
		}
	}
}
