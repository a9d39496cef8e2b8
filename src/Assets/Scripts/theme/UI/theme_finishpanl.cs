/*
 * Finish panel that extends the base success flow. It shows zhuan only when suye.lznum is above 2,
 * shows the lucky wheel when NewCelue allows it, and makes the panel 1570 high instead of 1400 to
 * fit the wheel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class theme_finishpanl : finishparent
{
    public Transform zhang;
    public GameObject zhuan;

    public override void sucaction()
    {
        if (suye.lznum > 2)
        {
            zhuan.SetActive(true);
        }
        else
        {
            zhuan.SetActive(false);
        }
        base.sucaction();
        bool active = NewCelue.single.LuckWheelActive();
        luckyw.SetActive(active);
        GetComponent<RectTransform>().sizeDelta = new Vector2(980, active ? 1570 : 1400);
    }

    protected override void Pagefinish(float time)
    {
        // The stamp sprite is picked per language, and the stamp scales down from 1.5 to its set
        // size after the given delay.
        string str = string.Format("game-pagefinish-{0}", ShareClass.languageNow);
        zhang.GetComponent<Image>().sprite = MySprite.GetLanguesprite(str);
        zhang.gameObject.SetActive(true);
        zhang.DOScale(1.5f, 0.4f).From().SetEase(Ease.OutBack).SetDelay(time);
    }

}
