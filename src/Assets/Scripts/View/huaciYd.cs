/*
 * Shows a one-time swipe tutorial for the level's first word. It finds the key buttons for the
 * word's first two letters and moves them onto this popup. It then draws a line between them and
 * loops a hand sprite that slides along it and fades. guan reverses this: it returns the keys to
 * the key panel, kills the loop, returns the first two value cells to the value panel and hides
 * the overlay. Start marks the tutorial as seen in PlayerPrefs and sets syd while it is shown.
 */
using DG.Tweening;
using Language;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class huaciYd : tanchuang
{
    public RectTransform xian;
    public int length;
    KeyParent start;
    KeyParent finish;
    public Text t;
    Transform valuePanl;
    Transform keypanl;
    public RectTransform shou;
    Sequence sAction;
    private ValueParent[] value;
    public static bool syd = false;
    // Start is called before the first frame update
    void Start()
    {
        // init must run before the flag and position steps, because it assigns start and finish.
        // xianwz comes last because it reads the positions set by setKeyposition.
        setposition();
        init();

        valuePanl = valueKeyarry.single.valuePanl;
        keypanl = valueKeyarry.single.keyPanl;
        PlayerPrefs.SetInt("huaciyd", 1);
        syd = true;
        start.huacflag = true;
        finish.huacflag = true;
        setKeyposition();
        xianwz();
    }
    /// <summary>
    /// Keeps each key's anchoredPosition across the reparent rather than its world position, then
    /// sends both keys to the back of the popup's children.
    /// </summary>
    void setKeyposition() {
        RectTransform rect = start.transform as RectTransform;
        Vector3 v3 = rect.anchoredPosition;
        start.transform.SetParent(transform);
        rect.anchoredPosition = v3;
        rect = finish.transform as RectTransform;
        v3 = rect.anchoredPosition;
        finish.transform.SetParent(transform);
        rect.anchoredPosition = v3;
        start.transform.SetAsFirstSibling();
        finish.transform.SetAsFirstSibling();
    }
    void setposition() {
        RectTransform rect = transform as RectTransform;
        float y = GameMatch.canvasSize.y;
        // Example: with a canvas height of 1920, y = 960 - 485 - 20 = 455, so the popup sits at
        // (0, -455).
        y = 0.5f * y - y * 485 / 1920f - 20;
        rect.anchoredPosition = new Vector2(0, -y);
    }
    void init() {
        string word = GameScene.single.LevelWord[0];
        char[] c = word.ToCharArray();
        List<KeyParent> k = GameScene.single.getkeylist;
        // When the first two letters are equal, start and finish are the same key.
        start = k.Find((KeyParent s) => s.tvalue == c[0].ToString());
        finish = k.Find((KeyParent s) => s.tvalue == c[1].ToString());
        string str = LanguageService.Instance.GetStringByKey("HelpYd");
        t.text = string.Format(str,c[0],c[1],word);
        // Holds the first word's value cells; guan moves entries 0 and 1 back to valuePanl.
        value = GameScene.single.Wordv[0];
    }
    public static void Open() {
        tanchuang.CreatPrefabsForName("huaciYd");
    }
    
    void xianwz() {
        RectTransform startrect = start.transform as RectTransform;
        RectTransform finishrect = finish.transform as RectTransform;
        Vector2 rectf = finishrect.anchoredPosition;
        Vector2 rects = startrect.anchoredPosition;
        xian.anchoredPosition = rects;
        Vector2 v2 = rectf - rects;
        // The angle is in degrees from the start key to the finish key. Example: a difference of
        // (100, 100) gives 45°, and the line is about 141.4 long.
        float angle = Mathf.Atan2(v2.y, v2.x) * 180 / Mathf.PI;

        var dis = Mathf.Sqrt(v2.y * v2.y + v2.x * v2.x);
        xian.sizeDelta = new Vector2(dis, length);
        xian.transform.rotation = Quaternion.Euler(0, 0, angle);
        shou.localPosition = startrect.localPosition;
        Image shouim = shou.GetComponent<Image>();

        sAction = DOTween.Sequence();
        sAction.Append(shou.DOLocalMove(finishrect.localPosition, 1.5f));
        sAction.Append(shouim.DOFade(0, 0.5f));
        // The sequence restarts indefinitely until guan kills it.
        sAction.SetLoops(-1, LoopType.Restart).OnComplete(() =>
        {
            shouim.color = Color.white;
        });
    }
    public void guan() {
        syd = false;
        start.transform.SetParent(keypanl);
        finish.transform.SetParent(keypanl);
        start.huacflag = false;
        finish.huacflag = false;
        start = null;
        finish = null;
        // Passing false stops the loop without jumping it to its end.
        sAction.Kill(false);
        for (int i = 0; i < 2; i++)
        {
            value[i].transform.SetParent(valuePanl);
        }
        value = null;
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
    }
    private void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guan();
    }

}
