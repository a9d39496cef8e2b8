/*
 * Looping tutorial in which the hand shou sweeps over four keys while letters fill a word box and
 * a GUIBezierPath line trails the swipe. Start takes the first four characters of the localized
 * HelpWord and gives each key and both letter slots that character's sprite, from the scene
 * sprites in Game2 or from the key sprite asset elsewhere. Actor then repeats four tweens; each
 * tween's OnUpdate adds a line anchor once the hand reaches its key and keeps moving the line's
 * last point to the hand.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class theme_help : helpParent
{
    public RectTransform vp;
    public GameObject[] value;
    public Transform[] key;
    public Image[] value2;
    public GUIBezierPath xian;

    void Start()
    {
        string str = Language.LanguageService.Instance.GetStringByKey("HelpWord", string.Empty);
        // HelpWord must have at least four characters, or word[i] throws below.
        char[] word = str.ToCharArray();
        SpriteScriptableObject sso = null;
        bool isscene = true;
        if (ShareClass.scen != "Game2")
        {
            sso = Resources.Load<SpriteScriptableObject>("Sprite/key");
            isscene = false;
            // Init is called before nameSpriteDir is read.
            sso.Init();
        }
        for (int i = 0; i < 4; i++)
        {
            Sprite spr;
            if (isscene)
            {
                spr = MySprite.GetScenSprite(word[i].ToString());
            }
            else
            {
                spr = sso.nameSpriteDir[word[i].ToString()];
            }
            key[i].GetComponent<Image>().sprite = spr;
            value[i].GetComponent<Image>().sprite = spr;
            value2[i].sprite = spr;
        }
        StartCoroutine(Actor());
    }

    IEnumerator Actor()
    {
        int x;
        bool onece = true;
        yield return new WaitForSeconds(0.3f);
        while (true)
        {
            shou.gameObject.SetActive(true);
            // onece is reset before each move, so each key's arrival triggers its steps only once
            // per move.
            onece = true;
            shou.DOLocalMoveX(-150, 1).OnUpdate(()=>
            {
                x = (int)shou.anchoredPosition.x;
                // The int cast truncates, so this holds once the tween lands on -150; until then
                // no line point is drawn.
                if (x == -150)
                {
                    if (onece)
                    {
                        onece = false;
                        vp.gameObject.SetActive(true);
                        // The word box widens by 80 per letter: 50, 130, 210, 290.
                        vp.sizeDelta = new Vector2(50, 100);
                        value[0].SetActive(true);
                        // Adding to the list directly gives one anchor, so the following
                        // updateLastAnchorPoint appends a second point that becomes the moving
                        // end.
                        xian.anchorPointsList.Add(shou.localPosition);
                    }
                }
                if (!onece)
                {
                    xian.updateLastAnchorPoint(shou.localPosition);
                }
            });
            yield return new WaitForSeconds(1);
            onece = true;
            shou.DOLocalMoveX(150, 1).OnUpdate(() =>
            {
                x = (int)shou.anchoredPosition.x;
                // Arrival is tested as above 148 rather than equal, as the truncated position may
                // fall short of 150.
                if (x > 148)
                {
                    if (onece)
                    {
                        onece = false;
                        vp.sizeDelta = new Vector2(130, 100);
                        value[1].SetActive(true);
                        // Each later Add leaves the previous end where the hand is and starts a
                        // new moving end, which the next line sets to the hand.
                        xian.anchorPointsList.Add(shou.localPosition);
                    }
                }
                // Unlike the first move, the line end follows the hand for the whole move.
                xian.updateLastAnchorPoint(shou.localPosition);
            });
            yield return new WaitForSeconds(1);
            onece = true;
            shou.DOLocalMove(new Vector3(0,150), 1).OnUpdate(() =>
            {
                x = (int)shou.anchoredPosition.y;
                if (x > 148)
                {
                    if (onece)
                    {
                        onece = false;
                        vp.sizeDelta = new Vector2(210, 100);
                        value[2].SetActive(true);
                        xian.anchorPointsList.Add(shou.localPosition);
                    }
                }
                xian.updateLastAnchorPoint(shou.localPosition);
            });
            yield return new WaitForSeconds(1);
            onece = true;
            // This move adds no anchor, so the current end follows the hand down to the fourth
            // key.
            shou.DOLocalMoveY(-150, 0.5f).OnUpdate(() =>
            {
                x = (int)shou.anchoredPosition.y;
                if (x < -148)
                {
                    if (onece)
                    {
                        onece = false;
                        vp.sizeDelta = new Vector2(290, 100);
                        value[3].SetActive(true);
                    }
                }
                xian.updateLastAnchorPoint(shou.localPosition);
            });
            yield return new WaitForSeconds(2);
            for (int i = 0; i < 4; i++)
            {
                value[i].SetActive(false);
            }
            // After a 2 s hold the letters, line and box are cleared and the hand goes back to x =
            // -350 before the next round.
            xian.cleanAllAnchorPoints();
            vp.gameObject.SetActive(false);
            shou.anchoredPosition = new Vector2(-350, 0);
            yield return new WaitForSeconds(2);
        }
    }
}
