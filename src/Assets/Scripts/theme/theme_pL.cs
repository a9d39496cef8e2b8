/*
 * One pack entry. init shows the pack name and its max letter count, then styles the entry by
 * comparing page with ShareClass.Pack. The current pack shows progress and takes the saoguang
 * highlight, earlier packs show the finished mark, and later ones are greyed with their button
 * disabled. selectPage stores the pack and loads Guan2.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_pL : MonoBehaviour
{
    private int _page;
    public Text title;
    public Text guige;
    public Text guanka;
    public Image sheng;
    public Sprite shengspr;
    public Image guank;
    public Button gbtn;
    public Sprite gkspr;
    public Image ztai;
    public Sprite ztspr;
    public Image finish;
    public RectTransform finishdi;
    public static Sprite finspr;

    public void init(int page)
    {
        _page = page;
        title.text = ReadChapter.packname[page];
        string maxWord = Language.LanguageService.Instance.GetStringByKey("Letter Max", string.Empty);
        guige.text = string.Format("{0} {1}", ShareClass.Maxletter[page], maxWord);
        if (page == ShareClass.Pack)
        {
            int finishpack = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
            // packValue's result is cast to int[] and must hold at least two values.
            int[] pack = (int[])ReadChapter.packValue(page);
            ztai.sprite = ztspr;  
            // Progress is FINISHNUM minus the pack's first value, over its second: with FINISHNUM
            // 25 and values {20, 10} this reads 5/10.
            guanka.text = string.Format("{0}/{1}", (finishpack - pack[0]), pack[1]);
            guanka.gameObject.SetActive(true);
            finishdi.sizeDelta = new Vector2(120, 120);
            setSaoguang();
        }
        else if (page < ShareClass.Pack)
        {
            ztai.gameObject.SetActive(false);
            // Earlier packs show the shared finished sprite, which must be set on the static field
            // before init runs.
            finish.sprite = finspr;
            finish.gameObject.SetActive(true);
        }
        else
        {
            // A child named ying must exist, or the next line throws.
            Transform ying = transform.Find("ying");
            ying.gameObject.SetActive(false);
            gbtn.interactable = false;
            guank.sprite = gkspr;
            sheng.sprite = shengspr;
            title.color = new Color(166f/255,122f/255,57f/255);
            guige.color = new Color(217f/255, 217f / 255, 217f / 255);
        }
    }

    void setSaoguang()
    {
        // Uses the same shared saoguang object as the level rows, but places it at sibling index 2
        // rather than first.
        RectTransform rect = transform.parent.parent.Find("saoguang") as RectTransform;
        rect.SetParent(transform);
		rect.SetSiblingIndex(2);
        rect.anchoredPosition = Vector2.zero;
        rect.gameObject.SetActive(true);
    }

    public void selectPage()
    {
        PlaySound.Psound.playsound(0);
        // Pack is set before loading so the level scene reads the chosen pack.
        ShareClass.Pack = _page;
        PreLoading.instance.loadScene("Guan2");
    }
}
