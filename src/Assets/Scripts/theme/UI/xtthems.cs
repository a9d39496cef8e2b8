/*
 * Shows a word as a row of letter sprites spaced 90 apart and centered on lp. gengxingtext builds
 * the word from every KeyParent's tvalue, while Texttest takes it directly; both lay it out
 * through startReady and set rect to 30 plus 90 per letter, so 4 letters give 390.
 */
using UnityEngine;
using UnityEngine.UI;

public class xtthems : xsTextP
{
    public override void gengxingtext()
    {
        rect.gameObject.SetActive(true);
        str = string.Empty;
        foreach(KeyParent key in KeyParent.keys)
        {
            str += key.tvalue;
        }
        startReady(str);
        int count = str.Length * 90;
        rect.sizeDelta = new Vector2(30 + count, 100);
    }

    public override void Texttest(string Tstr)
    {
        str = Tstr;
        startReady(str);
        int count = str.Length * 90;
        rect.sizeDelta = new Vector2(30 + count, 100);
    }

    void startReady(string str)
    {
        int index;
        Transform obj;
        // Letter objects from the previous word are hidden and added to beiy before now is
        // cleared.
        for (index = 0; index < now.Count; index++)
        {
            obj = now[index];
            obj.gameObject.SetActive(false);
            beiy.Add(obj);
        }
        now.Clear();
        char[] keyArr = str.ToCharArray();
        int kgCount = keyArr.Length;
        // For 4 letters the first offset is -(3)/2*90 = -135, so letters sit at -135, -45, 45 and
        // 135 from lp.x.
        float obj1X = -(kgCount - 1) / 2f * 90;
        Vector3 pos = lp;
        pos.x = pos.x + obj1X;
        for (int i = 0; i < kgCount; i++)
        {
            Transform thisKG = get();
            // Each character's sprite is looked up by the character itself.
            thisKG.GetComponent<Image>().sprite = MySprite.GetScenSprite(keyArr[i].ToString());
            thisKG.GetComponent<RectTransform>().anchoredPosition = pos;
            pos.x += 90;
            now.Add(thisKG);
        }
    }

    public override void moveRedy()
    {
        // Moves every letter currently shown under this transform.
        foreach (Transform obj in now)
        {
            obj.SetParent(transform);
        }
    }
}
