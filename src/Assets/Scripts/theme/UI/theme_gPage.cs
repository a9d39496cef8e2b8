/*
 * Lays out one part (A to D) of a level list. init sets the title and the block's vertical
 * position, sizes the block for num rows, and clones the gl row template once per level, numbering
 * rows from start.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_gPage : MonoBehaviour
{
    public RectTransform rect;
    public Transform gl;
    public Text title;

    public void init(int start,int num,int Part)
    {
        // Part 0 sits at the top and Part 2 and 3 at fixed offsets; every Part value above 2 is
        // labeled D.
        if (Part == 0)
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", string.Empty) + " A" ;
            rect.anchoredPosition = new Vector2(0, 0);
        }
        else if (Part == 1)
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", string.Empty) + " B";
            // Part B otherwise sits 300 + 150*num down, so num 6 gives -1200, but num 8 uses -1350
            // rather than -1500.
            if (num == 8)
            {
                rect.anchoredPosition = new Vector2(0, -1350);
            }
            else
            {
                int hight = 300 + 150 * num;
                rect.anchoredPosition = new Vector2(0, -hight);
            }
        }
        else if (Part == 2)
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", string.Empty) + " C";
            rect.anchoredPosition = new Vector2(0, -3600);
        }
        else
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", string.Empty) + " D";
            rect.anchoredPosition = new Vector2(0, -5400);
        }
        // The block is 270 plus 150 per row high, and row i sits at -300 - 150*i; with 3 rows they
        // land at -300, -450 and -600 in a 720-high block.
        rect.sizeDelta = new Vector2(1080, 270+150*num);
        for (int i = 0; i < num; i++)
        {
            Transform obj = Instantiate(gl);
            obj.SetParent(transform);
            obj.localScale = Vector2.one;
            theme_gL PL = obj.GetComponent<theme_gL>();
            PL.init(start + i);
            RectTransform rettr = obj.GetComponent<RectTransform>();
            rettr.anchoredPosition = new Vector2(0, -300-i*150);
            // Only the last row hides its xian divider.
            if (i == num-1)
            {
                PL.xian.SetActive(false);
            }
        }
    }

}
