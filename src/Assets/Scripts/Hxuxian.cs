/*
 * Stretches mRec toward cancao and rotates this object to face it, and in a coroutine scrolls two
 * rects endlessly to the right. setPoint places and shows the object and restarts that scroll from
 * the start.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hxuxian : MonoBehaviour {
    public List<RectTransform> rtran;
    public RectTransform cancao;
    public RectTransform mRec;
  
    public  void xiuzhen()
    {
        Vector2 a = cancao.anchoredPosition;
        Vector2 b = mRec.anchoredPosition;
        Vector2 c = a - b;
        // Offset angle in degrees; c=(0,10) gives 90 and a size of 10.
        float degre = Mathf.Atan2(c.y, c.x) * 180 / Mathf.PI;
        float size = Mathf.Sqrt(c.y * c.y + c.x * c.x);
        mRec.sizeDelta = new Vector2(size, 4);
        transform.rotation = Quaternion.Euler(0, 0, degre);
    }
    public void setPoint(Vector2 vec)
    {
        transform.GetComponent<RectTransform>().anchoredPosition = vec;
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(move());
    }
    IEnumerator move()
    {
        for (int i = 0; i < 2; i++)
        { 
            rtran[i].transform.DOKill();
            // rtran needs at least two entries; index 0 starts at x=-700 and index 1 at 0.
            rtran[i].anchoredPosition = new Vector2(-700 + i * 700, 0);
        }
        while (true)
        {
          
            for (int i = 0; i < 2; i++)
            {
                rtran[i].transform.DOLocalMoveX(700 * i, 10).SetEase(DG.Tweening.Ease.Linear);
            }
            yield return new WaitForSeconds(10f);
            // The rect that reached 700 wraps to -700 and becomes index 0, so the pair keeps
            // sliding without a gap.
            RectTransform rec = rtran[1];
            rec.anchoredPosition = new Vector2(-700, 0);
            rtran.RemoveAt(1);
            rtran.Insert(0, rec);
        }


    }
}
