/*
 * Places a stretched, rotated strip from point s to point f and fades its image in and out.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class sline : MonoBehaviour {
    public Image yin;
    public RectTransform mRec;
    public void setPosition(Vector2 s,Vector2 f)
    {
        Vector2 a = f - s;
        mRec.anchoredPosition = s;
        float degre = Mathf.Atan2(a.y, a.x) * 180 / Mathf.PI;
        float size = Mathf.Sqrt(a.y * a.y + a.x * a.x);
        // Width is the distance and height is fixed at 200; s=(0,0) and f=(3,4) give a width of 5
        // and about 53 degrees.
        mRec.sizeDelta =  new Vector2(size, 200);
       transform.rotation = Quaternion.Euler(0, 0, degre);
        yin.DOKill();
        yin.color = new Color(1, 1, 1, 0);
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(yinactor());
    }
    IEnumerator yinactor()
    {
        yin.DOFade(1, 0.4f);
        yield return new WaitForSeconds(0.4f);
        yin.DOFade(0, 0.4f);
    }
}
