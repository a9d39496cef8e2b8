/*
 * Press-and-release feedback for a button. down() stops running scale tweens and enlarges the
 * button. up() resets the scale and, while the Button is interactable, starts an endless pulse.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class questbutton : buttonevent
{
	private Button btn;

	void Start()
	{
		btn = transform.GetComponent<Button>();
	}

	public void down()
	{
		// Killing the tween fires its OnKill reset to scale 1 first, so the 1.04 set below takes
		// effect.
		transform.DOKill(false);
		transform.localScale = new Vector3(1.04f, 1.04f, 1);
	}


	public void up()
	{
		transform.localScale = Vector3.one;
		if (btn.interactable)
		{
			transform.DOScale(1.02f, 0.5f).SetLoops(-1, LoopType.Yoyo).OnKill(() => { transform.localScale = Vector3.one; });
		}
	}
}
