/*
 * Shop popup that switches between a special-offer layout and a five-item layout based on the
 * remaining offer time, then plays an entrance animation for the visible ad rows. OnEnable picks
 * the layout from timeSecond() and SpecialOfferTotalTime and starts zankaction, and timerunend
 * sets up the non-special layout.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class theme_shangc : shangcParent
{
    public mianbsz mianb;
    private List<RectTransform> tranArr = new List<RectTransform>();
    private void Awake()
    {
        init();
        rect = transform.GetComponent<RectTransform>();
    }

    protected override void timerunend()
    {
        // When the total is zero, only the countdown text is hidden and the current layout is
        // kept.
        if (SpecialOfferTotalTime == 0)
        {
            timeText.gameObject.SetActive(false);
            return;
        }
        special.gameObject.SetActive(false);
        rect.sizeDelta = new Vector2(940, 1420);
        fiveWobj.SetActive(true);
        bestobj.gameObject.SetActive(false);
        mianb.sc();
    }

    private void OnEnable()
    {
        ADisActive();
        tanchuang.nowPopup = this;
        time = timeSecond();
        if (time > 0 || SpecialOfferTotalTime == 0)
        {
            special.gameObject.SetActive(true);
            Special.single.isSpecial();
            rect.sizeDelta = new Vector2(940, 1550);
            fiveWobj.SetActive(false);
            bestobj.gameObject.SetActive(true);
            string imageurl = string.Format("shop-special-{0}", ShareClass.languageNow);
            titleima.sprite = MySprite.GetLanguesprite(imageurl);
            mianb.sc();
        }
        else
        {
            timerunend();
        }
        StartCoroutine(zankaction());
    }

    IEnumerator zankaction()
    {
        tranArr.Clear();
        for (int i = 0; i < 8; i++)
        {
            var childtran = adobj[i].transform.parent;
            if (childtran.gameObject.activeSelf)
            {
                tranArr.Add(childtran as RectTransform);
                childtran.gameObject.SetActive(false);
            }
        }

        int arrlength = tranArr.Count;
        tranArr[arrlength - 1].gameObject.SetActive(true);
        // All rows start stacked at the top slot, and only the last row is shown. With 4 rows, y
        // is 3*170+70 = 580.
        int y = (arrlength - 1) * 170 + 70;
        for (int i = 0; i < arrlength; i++)
        {
            tranArr[i].anchoredPosition = new Vector2(0, y);
        }

        yield return new WaitForSeconds(0.2f);
        arrlength--;
        for (int i = 0; i < arrlength; i++)
        {
            // Row i first drops 190 per step, then rises 20 per step, for a net move of 170 per
            // step. With 4 rows, row 0 ends at 580-510 = 70 and row 2 at 410, one slot apart after
            // a small bounce.
            tranArr[i].DOBlendableLocalMoveBy(new Vector3(0, -190f * (arrlength - i), 0), 0.2f);
            tranArr[i].DOBlendableLocalMoveBy(new Vector3(0, 20 * (arrlength - i), 0), 0.1f).SetDelay(0.2f);
        }

        yield return new WaitForSeconds(0.03f);
        for (int i = 0; i < arrlength; i++)
        {
            tranArr[i].gameObject.SetActive(true);
        }
    }
}
