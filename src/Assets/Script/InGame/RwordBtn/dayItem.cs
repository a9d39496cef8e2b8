/*
 * Shows one day cell: its number, the number's color and a row of up to three stars.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class dayItem : MonoBehaviour
{
	public Text t;
	public GameObject xingpanl;
	public GameObject[] Xingobj;
	int _num = -1;
	public void setText(int num)
	{
		t.text = num.ToString();
	}

	public void setColor(Color c)
	{
		t.color = c;
	}

	public void setxing(int num)
	{
		// Zero hides the whole star panel; otherwise the first num stars show, so 2 turns on stars
		// 0 and 1 and turns off star 2, and anything above 3 shows all three.
		if (num == 0)
		{
			xingpanl.SetActive(false);
		}
		else
		{
			xingpanl.SetActive(true);
			for (int i = 0; i < 3; i++)
			{
				if (i < num)
				{
					Xingobj[i].SetActive(true);
				}
				else
				{
					Xingobj[i].SetActive(false);
				}
			}
		}
	}
}
