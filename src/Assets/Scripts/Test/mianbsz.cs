/*
 * Sizes a panel and its backing to a 750 base plus whole 200-unit and 70-unit pieces, built from
 * prefabs under Resources/Prefabs. sc picks the piece counts from the current height, chuangj
 * replaces the previous pieces, and yuzhi instantiates and places each one.
 */
using System.Collections.Generic;
using UnityEngine;

public class mianbsz : MonoBehaviour {

    Transform bigtran;
    Transform smalltran;

    Transform mianb;

    RectTransform ban;
    RectTransform self;
    List<GameObject> garr = new List<GameObject>();

    public void sc()
    {

        // The prefabs and the backing are created once, on the first call.
        if (ban == null)
        {
            bigtran = Resources.Load<Transform>("Prefabs/big");
            smalltran = Resources.Load<Transform>("Prefabs/small");
            mianb = Resources.Load<Transform>("Prefabs/mianb");

            ban = yuzhi(mianb, transform, 0) as RectTransform;
        }
        self = transform as RectTransform;
        Vector2 v = self.sizeDelta;
        int n = (int)v.y;

        // Heights below 785 fall back to 750 with no pieces.
        if (n < 750||n<785)
        {
            n = 750;
            chuangj(0, 0);
        }
        else
        {
            // Whole 200 steps become big pieces, and the remainder becomes 70 steps, rounded up
            // when more than 35 is left over. Example: height 1000 gives one big piece and a
            // remainder of 50, rounded up to one small piece, for a final height of 1020.
            int rn = n - 750;
            int b = rn % 200;
            rn = rn / 200;

            bool s = b % 70 > 35 ? true : false;

            b = b / 70;

            if (s)
            {
                b+=1;
            }
            chuangj(rn, b);
            n = 750 + 200 * rn + 70 * b;
        }

        self.sizeDelta = new Vector2(v.x, n);
        ban.sizeDelta = new Vector2(v.x, n);

    }


    void chuangj(int big,int small)
    {
        int i;
        for (i = 0; i < garr.Count; i++)
        {
            DestroyImmediate(garr[i]);
        }

        garr.Clear();

        // Pieces stack downward from -430, big ones first.
        int y = -430;

        for (int n = 0; n < big; n++)
        {
            Transform gameo = yuzhi(bigtran, ban, y);
            y -= 200;
            garr.Add(gameo.gameObject);
        }
        for (int n = 0; n < small; n++)
        {

            Transform gameo = yuzhi(smalltran, ban, y);
            y -= 70;
            garr.Add(gameo.gameObject);
        }


    }


    Transform yuzhi(Transform tranM,Transform parent,int y)
    {
        Transform ton = Instantiate<Transform>(tranM);
        ton.SetParent(parent);
        // Moving to the first sibling draws each piece behind the panel's existing children.
        ton.SetAsFirstSibling();
        ton.localPosition = Vector3.zero;
        ton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, y);
        ton.localScale = Vector2.one;
        return ton;
    }

}
