/*
 * Daily help popup: Open stores the DAILYHELP flag as 1 and builds the prefab; closing plays sound
 * 0 and runs backAction, and callback hides the overlay.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class dailyHp : tanchuang
{
    /// <summary>
    /// new hides the base guanbtn, so tyback calls it directly to route back presses here.
    /// </summary>
    public new void guanbtn()
    {
		PlaySound.Psound.playsound(0);
        backAction(transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

	private void OnEnable()
	{
		nowPopup = this;
	}
	public override void tyback()
	{
		base.tyback();
		guanbtn();
	}

	public static void Open()
    {
		PlayerPrefs.SetInt(ShareClass.DAILYHELP, 1);
		CreatPrefabsForName("DailyHp");
	}
}
