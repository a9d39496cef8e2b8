/*
 * Press-state visuals: down() shows the second sprite and tints this image, up() restores the
 * first sprite and an almost invisible tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class scbtn : buttonevent
{
	public Image btn;
	/// <summary>
	/// Index 0 is the normal sprite and index 1 the pressed sprite, so at least two are needed.
	/// </summary>
	public Sprite[] btnspr;
	private Image selfim;
	public bool page;
	Color a = new Color(1, 1, 1, 0.01f);

	void Start()
	{
		selfim = transform.GetComponent<Image>();
	}

	public void down()
	{
		btn.sprite = btnspr[1];
		if (page)
		{
			// Page buttons get a partly transparent highlight; other buttons get an opaque one.
			selfim.color = new Color(1, 1, 1, 200f/255f);
		}
		else
		{
			selfim.color = Color.white;
		}
	}

	public void up()
	{
		btn.sprite = btnspr[0];
		selfim.color = a;
	}
}
