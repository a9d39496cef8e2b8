/*
 * Lays out one page of chapter entries. Page 0 holds two chapters and each later page holds four,
 * so page num starts at chapter (num-1)*4+2: page 2 covers chapters 6 to 9 and sits at y -1740.
 * Slots beyond ShareClass.Packnum are hidden, and the panel loses 190 of height for each one. The
 * page is lit when the current chapter is on it or past it, and its marker sprites are swapped
 * when it holds the current chapter.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;

public class pangePanl : MonoBehaviour {
    public Text titleT;
    public pagelevel[] pagel;
    public Image[] szx;
    public Sprite[] szxSp;
    public void setNum(int num)
    {
        titleT.text = ReadChapter.pagename[num];
        int start = 0;
        int end = 0;
        int y = 20;
        int len = 4;
        if (num == 0)
        {
            pagel[2].gameObject.SetActive(false);
            pagel[3].gameObject.SetActive(false);
            len = 2;
        }

        if (num > 0)
        {
            start = (num - 1) * 4 + 2;
            y = (num - 1) * 1050 + 690;
        }
        end = start;
        int shown = len;
        for (int i = 0; i < len; i++)
        {
            if (start >= ShareClass.Packnum) //判断当前得数
            {
                pagel[i].gameObject.SetActive(false);
                shown-=1;
            }
            else
            {
                pagel[i].init(start);
            }
            start++;
        }
        if(start <= ShareClass.Pack)
        {
            transform.GetComponent<CanvasGroup>().alpha = 1; // 设置得章节全亮
        }
        if(ShareClass.Pack>=end && ShareClass.Pack<start) //当前解锁得
        {
            transform.GetComponent<CanvasGroup>().alpha = 1; //转成当前得颜色
            for (int i = 0; i < 3;i++ )
            {
                szx[i].sprite = szxSp[i];
            }
        }
        RectTransform rect = transform.GetComponent<RectTransform>();

        rect.sizeDelta = new Vector2(940, 250 + shown * 190);
        transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -y);
    }
}
