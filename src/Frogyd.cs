/*
 * Popup that sets a PlayerPrefs flag on start, moves the FrogAndUFO object under itself at a
 * theme-dependent height, and hands it back to its saved parent when closed.
 */
using UnityEngine;

public class Frogyd : tanchuang
{
	private Transform frogparent;

	public static void Open()
	{
		CreatPrefabsForName("Frogyd", 0f, false);
	}

	private void Start()
	{
		PlayerPrefs.SetInt("4_3frogyd", 1);
		// Read before the SetParent call below changes it, so guanbi can put the object back where
		// it was.
		frogparent = FrogAndUFO.Getsingle.parent;
		if (ShareClass.Theme == 0)
		{
			base.transform.localPosition = new Vector3(0f, -43f, 0f);
		}
		else
		{
			base.transform.localPosition = new Vector3(0f, -157f, 0f);
		}
		FrogAndUFO.Getsingle.SetParent(base.transform);
	}

	public void guanbi()
	{
		PlaySound.Psound.playsound(0);
		FrogAndUFO.Getsingle.SetParent(frogparent);
		ShareClass.zhepanlset(isopen: false);
	}

	private void OnEnable()
	{
		nowPopup = this;
	}

	public override void tyback()
	{
		base.tyback();
		guanbi();
	}
}
