/*
 * Pause popup built on the settings popup: in daily games it resizes to height y and shows
 * dailyobj, and Share hands off to AskFrends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PauseParent : SettingP {

    public int y;

    public GameObject dailyobj;

    public int sharetype;

    public Transform sharebtn;

    public Transform coin;

    public GridLayoutGroup grid;

    protected override void init()
    {
        if (ShareClass.DailyGame)
        {
            (transform as RectTransform).sizeDelta = new Vector2((transform as RectTransform).sizeDelta.x, y);

            dailyobj.SetActive(true);
        }
    }

    protected virtual void setGrip()
    {
    }

    public void Share()
    {
        PlayerPrefs.SetInt("askyd4_0",1);
        ShareClass.zhepanlset(false);
        // The overlay and this panel are hidden before the ask action starts.
        gameObject.SetActive(false);

        AskFrends.Single.askAction(sharetype);
    }

}
