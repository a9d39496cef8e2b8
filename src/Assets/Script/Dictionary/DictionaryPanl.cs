/*
 * Shows one word with its meanings. Open stores the word and the starred indices in static fields
 * and spawns the panel, and Start builds the display from them. finish is public so that meaning
 * rows can decide how many lines each meaning shows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DictionaryPanl : tanchuang
{

	public Text word;
	public RectTransform content;
	public Transform wordtran;
	public static bool finish = false;
	public ScrollRect scr;
	private static List<int> alist = new List<int>();
	private static string str;
	public static void Open(string s, List<int> l)
	{
		str = s;
		alist = l;
		CreatPrefabsForName("DictionaryPanl");
	}


	private void Start()
	{
		finish = (alist.Count == 0);
		string cuo = str;
		// Each alist entry is a character index that is replaced by a star, so "apple" with [1,3]
		// shows "a★p★e".
		if(!finish)
        {
			char[] arr = cuo.ToCharArray();
			for(int i = 0,ji = alist.Count;i<ji;i++)
            {
				arr[alist[i]] = '★';
            }
			cuo = new string(arr);
		}
		word.text = cuo;
		ReadText(str);
		appearAction(transform);
		// Scrolling stays off for 0.3 s after opening, and then scrollActive turns it back on.
		scr.enabled = false;
		Invoke("scrollActive", 0.3f);
	}
	private void scrollActive()
    {
		scr.enabled = true;
	}
	private void ReadText(string s)
	{
		meanP[] parts = DictionaryValue.getV(s);
		int leng = parts.Length;
		// Orders parts by meaning count, most first. Counts [1,3,2] become [3,1,2] and then
		// [3,2,1].
		if (leng > 1)
		{
			for (int i = 0; i < leng - 1; i++)
			{
				for (int j = i + 1; j < leng; j++)
				{
					if (parts[i].mean.Length < parts[j].mean.Length)
					{
						meanP temp = parts[i];
						parts[i] = parts[j];
						parts[j] = temp;
					}
				}
			}
		}
		for (int i = 0; i < leng; i++)
		{
			Transform Tob = UnityEngine.Object.Instantiate(wordtran);
			Tob.SetParent(content);
			Tob.localScale = Vector3.one;
			Tob.localPosition = Vector3.zero;
			wordtype wordT = Tob.GetComponent<wordtype>();
			wordT.set(parts[i]);
		}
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
	public void guan()
    {
		PlaySound.Psound.playsound(0);
		backAction(transform);
	}

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
}
