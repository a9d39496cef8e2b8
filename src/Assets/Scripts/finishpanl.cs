/*
 * On success, shows the lucky wheel when NewCelue allows it and makes the panel 200 units taller,
 * 1580 instead of 1380, to fit it.
 */
using UnityEngine;
using UnityEngine.UI;
public class finishpanl : finishparent
{
    public RectTransform rect;
    public override void sucaction()
    {
        base.sucaction();
        bool luckWheelActive = NewCelue.single.LuckWheelActive();
        luckyw.SetActive(luckWheelActive);
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(915, 1380 + (luckWheelActive ? 200 : 0));
    }
}
