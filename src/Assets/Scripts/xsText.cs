/*
 * Shows the currently selected letters at 53 units per character: the text box is n*53 wide and
 * the background is 57 wider, so four letters give 212 and 269. moveRedy splits the string into
 * pooled per-letter Text objects, 53 apart and centred on lp, then hides the box.
 */
using UnityEngine;
using UnityEngine.UI;
public class xsText : xsTextP
{
    public Text text;
    private RectTransform trect;
    void Start()
    {
        trect = text.GetComponent<RectTransform>();
    }
    public override void gengxingtext()
    {

        rect.gameObject.SetActive(true);
        str = string.Empty;
        foreach (keyBtn k in KeyParent.keys)
        {
            str += k.tvalue;
        }
        text.text = str;
        {
            int width = str.Length * 53;
            trect.sizeDelta = new Vector2(width, 89);
            rect.sizeDelta = new Vector2(57 + width, 100);
        }
    }
    public override void Texttest(string Tstr)
    {
        str = Tstr;
        text.text = str;
        int width = str.Length * 53;
        trect.sizeDelta = new Vector2(width, 89);
        rect.sizeDelta = new Vector2(57 + width, 100);
    }
    public override void moveRedy()
    {
        char[] charstr = str.ToCharArray();
        int num = charstr.Length;
        // Centres the row: for 3 letters startx is -53, so the letters land at -53, 0 and 53 from
        // lp.
        float startx = -(num - 1) / 2f * 53f; //得到起始位置
        Vector3 bilv = lp;
        bilv.x += startx;
        for (int i = 0; i < num; i++)
        {
            Transform k = get();
            Text t = k.GetComponent<Text>();
            k.localPosition = bilv;
            bilv.x += 53;
            t.text = charstr[i].ToString();
            now.Add(k);
        }
        rect.gameObject.SetActive(false);
    }
}
