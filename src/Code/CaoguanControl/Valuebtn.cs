/*
 * Shows a value string on a button, with the type choosing the background sprite and the text
 * transparency. Type 3 stores the value and type but leaves the sprite, text and colour as they
 * were.
 */
using UnityEngine;
using UnityEngine.UI;

public class Valuebtn : ValueParent
{
	public Text text;
	public Sprite[] sp;
	public Image im;

	void Awake()
	{
		vsize = 100;
		rect = transform.GetComponent<RectTransform>();
	}
	public override void kuanforyd(int n)
	{
		kuang.gameObject.SetActive(n != 0 );
	}
	public override void setValue(string str, int type = 0)
	{
		if (type == 2)
		{
			im.sprite = sp[1];
		}
		else if (type != 3)
		{
			im.sprite = sp[0];
		}
		// Any non-empty value hides xingpanl, and an empty one leaves it as it is. For example,
		// setValue("A", 1) uses sprite 0, hides xingpanl and shows "A" at half alpha.
		if (str != string.Empty)
		{
			xingpanl.SetActive(false);
		}
    
		if (type != 3)
		{
			text.text = str;
		}
		if (type == 1)
		{
			text.color = new Color(1, 1, 1, 0.5f);
		}
		else if (type == 2)
		{
			text.color = Color.white;
		}
		else if (type != 3)
		{
			// Any type other than 1, 2 or 3, including the default 0, still sets the text but
			// draws it fully transparent.
			text.color = new Color(1, 1, 1, 0);
		}
		value = str;
		Vtype = type;
	}
}
