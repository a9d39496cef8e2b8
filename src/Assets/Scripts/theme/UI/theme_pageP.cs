/*
 * Positions one page of the pack list and fills up to four pack entries. Page 0 shows two packs
 * starting at pack 0 and hides the other two entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_pageP : MonoBehaviour
{
    public Text titleT;
    public theme_pL[] pagel;

    public void setNum(int num)
    {
        titleT.text = ReadChapter.pagename[num];
        int index = 0;
        int up = 0;
        int len = 4;
        if (num == 0)
        {
            pagel[2].gameObject.SetActive(false);
            pagel[3].gameObject.SetActive(false);
            len = 2;
        }
        if (num > 0)
        {
            // Page n above 0 starts at pack (n-1)*4+2 and sits (n-1)*1010+650 down, so page 2
            // shows packs 6 to 9 at -1660.
            index = (num - 1) * 4 + 2;
            up = (num-1) * 1010 + 650;
        }

        for (int i = 0; i < len; i++)
        {
            // Entries at or past ShareClass.Packnum are hidden instead of filled.
            if (index >= ShareClass.Packnum)
            {
                pagel[i].gameObject.SetActive(false);
            }
            else
            {
                pagel[i].init(index);
            }
            index += 1;
        }
        transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-up);
    }
}
