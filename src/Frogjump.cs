/*
 * Frog form of the moving marker. It blinks on a loop, snaps into place on first placement or a
 * stay, and after a real move waits out the disappear animation, then jumps along an arc into its
 * new cell.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Frogjump : FrogAndUFO
{
	public Sprite[] Blink;

	public Sprite[] Jump;

	private Image Frog;

	private Vector2 referP;

	private Vector2 nowP;

	private RectTransform rectP;

	public override void init(float size)
	{
		hight = 300f;
		FrogAndUFO.single = this;
		Frog = base.transform.GetComponent<Image>();
		StartCoroutine("FrogActionBlink");
		// Scales to the cell size with 172 as the base. Size 86 gives rate 0.5, arc height 150,
		// resting y 8.5 and scale 0.6.
		float rate = size / 172f;
		hight *= rate;
		endPosition.y = 17f * rate;
		base.transform.localScale = Vector2.one * (1.2f * rate);
		rectP = base.transform.GetComponent<RectTransform>();
		gainreFerP(first: true);
	}

	private IEnumerator FrogActionBlink()
	{
		WaitForSeconds time = new WaitForSeconds(0.02f);
		WaitForSeconds Intervaltime = new WaitForSeconds(2f);
		while (true)
		{
			Frog.sprite = Jump[0];
			yield return time;
			int frame = 0;
			// Blink frames run 0,1,2,3,2,1,0 at 0.02 s each, then pause 2 s.
			for (int i = 0; i < 7; i++)
			{
				if (i < 4)
				{
					frame = i;
				}
				else
				{
					frame = 6 - i;
				}
				Frog.sprite = Blink[frame];
				yield return time;
			}
			Frog.sprite = Jump[0];
			yield return Intervaltime;
		}
	}

	protected override void afterGain(bool first)
	{
		if (!first && !NotM)
		{
			StopCoroutine("FrogActionJump");
			StartCoroutine("FrogActionJump");
		}
		else
		{
			rectP.anchoredPosition = endPosition;
		}
	}

	private IEnumerator FrogActionJump()
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
			delay = 0f;
		}
		nowP = base.transform.localPosition;
		referP.x = (nowP.x + endPosition.x) / 2f;
		// The Bezier control point lies halfway across and hight above the higher end. The nested
		// lerps trace the curve over 0.8 s.
		referP.y = ((!(nowP.y > endPosition.y)) ? endPosition.y : nowP.y) + hight;
		float time = 0f;
		float scal = 0f;
		int frame = 0;
		while (true)
		{
			time += Time.deltaTime;
			if (time >= 0.8f)
			{
				scal = 1f;
			}
			else
			{
				scal = time / 0.8f;
			}
			Vector2 pos = Vector2.Lerp(nowP, referP, scal);
			Vector2 pos2 = Vector2.Lerp(referP, endPosition, scal);
			Vector2 p = Vector2.Lerp(pos, pos2, scal);
			rectP.anchoredPosition = p;
			// Advances at most one frame per update, aiming for one every 0.1 s.
			if (time >= frame * 0.1f)
			{
				MovePic(frame);
				frame++;
			}
			if (scal == 1f)
			{
				break;
			}
			yield return null;
		}
	}

	private void MovePic(int frame)
	{
		if (frame == 0)
		{
			StopCoroutine("FrogActionBlink");
		}
		else if (frame == 8)
		{
			StartCoroutine("FrogActionBlink");
		}
		// Jump frames rise 0 to 4 and fall back, so frame 6 shows Jump[2]. Frame 0 pauses blinking
		// and frame 8 restarts it.
		int pic = (frame < 5) ? frame : (8 - frame);
		Frog.sprite = Jump[pic];
	}
}
