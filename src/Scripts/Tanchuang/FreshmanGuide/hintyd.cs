/*
 * Tutorial popup that borrows the value panel and a hint button from their screens, reparents them
 * into itself so they show above the popup, and points a pulsing hand at them. yd stores the mode
 * in a static field before creating the prefab, and Start reads it: mode 0 uses the single hint
 * and records in PlayerPrefs that this guide ran, while any other mode uses the multi hint with
 * its own content and formatted text. guanbi, also reached through tyback, returns the borrowed
 * objects to their saved parents.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class hintyd : tanchuang
{
    Transform Vparent;
    Transform Hparent;
    Transform ValuePanl;
    Transform Hint;
    GameObject Ht;
    GameObject hZheim;
    Sequence Saction;
    public Transform shou;
    public Transform freeobj;

    /// <summary>
    /// Static so that yd can set it before the prefab exists; it keeps the last value for any later
    /// instance.
    /// </summary>
    static int type;
    public GameObject[] contentobj;
    public Text Multext;
    void Start()
    {
        ValuePanl = valueKeyarry.single.valuePanl;
        Vparent = ValuePanl.parent;
        ValuePanl.SetParent(transform);
        if (type == 0)
        {
            Hint = Mulhint.single.hintTran;
            PlayerPrefs.SetInt("hintyd", 1);
        }
        else
        {
            ValuePanl.SetAsFirstSibling();
            Hint = Mulhint.single.mulhintTran;
            contentobj[0].SetActive(false);
            contentobj[1].SetActive(true);
            if (PlayerPrefs.HasKey("letterfrequency5_2") &&
                   PlayerPrefs.GetInt("letterfrequency5_2") == 0 &&
                   PlayerPrefs.HasKey("letterhintsprice5_2") &&
                   PlayerPrefs.GetInt("letterhintsprice5_2") != 0)
            {
                 Vector2 vecp= contentobj[1].GetComponent<RectTransform>().anchoredPosition;
                 // Under these saved settings the second content block is raised to a fixed y of
                 // 300 and keeps its x.
                 float vecy = 300;
                contentobj[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(vecp.x, vecy);
            }
           Multext.text = string.Format(Language.LanguageService.Instance.GetStringByKey("MulhintydContent", string.Empty), Mulhint.single.seletkey);
        }

        Hparent = Hint.parent;
        Hint.SetParent(transform);
        Hint.SetAsLastSibling();
        Ht = Hint.Find("Text").gameObject;
        // The hint's Text child stays hidden while the guide is up and is shown again in guanbi.
        Ht.SetActive(false);
        if (PlayerPrefs.HasKey("letterfrequency5_2") &&
                   PlayerPrefs.GetInt("letterfrequency5_2") == 0 &&
                   PlayerPrefs.HasKey("letterhintsprice5_2") &&
                   PlayerPrefs.GetInt("letterhintsprice5_2") != 0
                   && ShareClass.Theme != 0 && type == 1)
        {
            hZheim = Hint.Find("zheim").gameObject;
            hZheim.SetActive(false);
        }
        freeobj.SetParent(Hint);
        freeobj.localPosition = Vector2.zero;
        shoudong();
    }

    public static void yd(int _type)
    {
        type = _type;
        CreatPrefabsForName("hintyd");
    }

    public void shoudong()
    {
        Saction = DOTween.Sequence();
        shou.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        Saction.Append(shou.DOScale(0.95f, 0.5f));
        Saction.Append(shou.DOScale(1.05f, 0.5f));
        Saction.SetLoops(-1, LoopType.Restart);
    }

    public void guanbi()
    {
        ValuePanl.SetParent(Vparent);
        Ht.SetActive(true);
        Hint.SetParent(Hparent);
        ShareClass.zhepanlset(false);
        freeobj.SetParent(transform);
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
