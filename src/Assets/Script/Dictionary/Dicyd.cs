/*
 * Runs a one-time dictionary guide over the shared overlay. isyd decides whether to show it,
 * stores the flags that stop it showing again, and sets dicing; Open builds the prefab only while
 * dicing is true. Start lifts the value items onto the overlay and starts a looping pulse of the
 * hand; killing that sequence puts the items back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Dicyd : tanchuang
{
	public Transform shou;
	public static ValueParent[] value;

	private Sequence Saction;
	public static bool isyd()
	{		
		// Skips the guide if it was already shown, the language is not 0, or wordtest5_1 is
		// non-zero.
		if (PlayerPrefs.HasKey("havedicyd") || ShareClass.languageNow!=0 || PlayerPrefs.GetInt("wordtest5_1")!=0)
		{
			return false;
		}
		// Skips when the stored lbanben is above about 3.79 unless guan is 11: a stored 3.8 gives
		// 0 < 0.01 and skips, while an unset value gives 3.8 and goes on.
		if(3.8f - PlayerPrefs.GetFloat("lbanben")<0.01f && ShareClass.guan!=11)
        {
			return false;
        }
		
		PlayerPrefs.SetInt("huacipand4_3", -1);
		PlayerPrefs.SetInt("havedicyd", 1);
		// The overlay is turned on but kept almost see-through until Start darkens it to about
		// 0.41 alpha.
		ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 0.0001f);
		ShareClass.zhepanlset(true);
		dicing = true;

		return true;
	}
	public static bool dicing = false;
	public static void Open()
    {
		if (!dicing)
		{
			return;
		}
		CreatPrefabsForName("Dicyd", 0, false);
	}

	void Start () {
		dicing = false;
		ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 0.4117647f);
		// value must be set and non-empty before Start runs, since value[0] places the hand.
		int num = value.Length;
		for(int i= 0;i<num;i++)
        {
			value[i].transform.SetParent(ShareClass.zhepanl.transform);
			value[i].transform.SetAsFirstSibling();
			value[i].kuanforyd(1);
        }
		shou.localPosition = value[0].transform.localPosition;


		Saction = DOTween.Sequence();
		Saction.Append(shou.DOScale(0.95f, 0.5f));
		Saction.Append(shou.DOScale(1.05f, 0.5f));
		// -1 loops forever, so only Kill ends the pulse.
		Saction.SetLoops(-1,LoopType.Restart);
		// Undoes the setup: each item goes back to the value panel with kuanforyd(0).
		Saction.OnKill(() =>
		{
			
			for (int i = 0; i < num; i++)
			{
				value[i].kuanforyd(0);
				value[i].transform.SetParent(valueKeyarry.single.valuePanl);
				value[i].transform.SetAsFirstSibling();
			}
			value = null;
		});
	}

	private void OnEnable()
	{
		nowPopup = this;
	}

	public void guanbi()
	{
		Saction.Kill(false); value = null;
		ShareClass.zhepanlset(false);
	}
	public override void tyback()
	{
		base.tyback();
		guanbi();
	}

}
