/*
 * Runs a looping help animation. A hand sprite sweeps between four points, and as it passes each
 * one a key, a line segment and a caption are revealed. Each leg is a DOTween move whose OnUpdate
 * watches the hand's position and fires its reveal once, guarded by a pending flag. After the
 * fourth leg everything is cleared, the hand jumps back to x -350, and the cycle starts again.
 * Start also fills the letter labels from the localized HelpWord string.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using Language;
public class GHelp : helpParent
{
    public helpbtn[] Hbtn; //替换按键
    public helpxian[] Hsx; //替换线
    public Hxuxian hx; // 虚线
    public GameObject[] Text;
    public Text[] wordText;
    public Text[] wordT1;
    void Start()
    {
        StartCoroutine(Actor());
        string str = LanguageService.Instance.GetStringByKey("HelpWord", string.Empty);
        char[] chars = str.ToCharArray();
        for (int i = 0; i < wordText.Length; i++)
        {
            // One character per label, so HelpWord must have at least as many characters as
            // wordText has entries.
            wordText[i].text = chars[i].ToString();
        }
        for(int i = 0;i < 8;i++)
        {
            // Eight labels cycle through the first four characters: indices 0 to 7 get characters
            // 0,1,2,3,0,1,2,3.
            wordT1[i].text = chars[i % 4].ToString();
        }
    }
    IEnumerator Actor()
    {
        yield return new WaitForSeconds(0.3f);
        int pos;
        while (true)
        {
            shou.gameObject.SetActive(true);
            bool pending = true;
            // pending is captured by the lambda, so the reveal fires on the first update past the
            // threshold and not on later updates.
            shou.DOLocalMoveX(-150, 1f).OnUpdate(() =>
            {
                pos = (int)shou.anchoredPosition.x;
                if (pos > -190)
                {
                    if (pending)
                    {
                        pending = false;
                        Hbtn[0].set();
                        hx.setPoint(new Vector2(-150, 0));
                        hx.xiuzhen();
                        Text[0].SetActive(true);
                    }
                }
            });
            // pending is reset only after the one-second tween has had its time, because every
            // leg's lambda shares the same variable.
            yield return new WaitForSeconds(1);
            pending = true;
            shou.DOLocalMoveX(150, 1f).OnUpdate(() =>
            {
                pos = (int)shou.anchoredPosition.x;
                if (pos > 110)
                {
                    if (pending)
                    {
                        pending = false;
                        Hbtn[1].set();
                        Hsx[0].set();
                        hx.setPoint(new Vector2(150, 0));
                        Text[1].SetActive(true);
                    }
                }
                hx.xiuzhen();
            });
            yield return new WaitForSeconds(1);
            pending = true;
            shou.DOLocalMove(new Vector3(0, 150), 1f).OnUpdate(() =>
            {
                pos = (int)shou.anchoredPosition.y;
                if (pos > 112)
                {
                    if (pending)
                    {
                        pending = false;
                        Hbtn[2].set();
                        Hsx[1].set();
                        hx.setPoint(new Vector2(0, 150));
                        Text[2].SetActive(true);
                    }
                }
                hx.xiuzhen();
            });
            yield return new WaitForSeconds(1);
            pending = true;
            // The last leg is half as long and hides the dashed line instead of moving its point.
            shou.DOLocalMoveY(-150, 0.5f).OnUpdate(() =>
            {
                pos = (int)shou.anchoredPosition.y;
                if (pos < -110)
                {
                    if (pending)
                    {
                        pending = false;
                        Hbtn[3].set();
                        Hsx[2].set();
                        hx.gameObject.SetActive(false);
                        Text[3].SetActive(true);
                    }
                }
                hx.xiuzhen();
            });
            yield return new WaitForSeconds(2);
            for (int i = 0; i < 4; i++)
            {
                Hbtn[i].clear();
                Text[i].SetActive(false);
            }
            for (int i = 0; i < 3; i++)
            {
                Hsx[i].clear();

            }
            // Puts the hand back at its start; this wait and the previous two-second wait give a
            // pause before the loop repeats.
            shou.anchoredPosition = new Vector2(-350, 0);
            yield return new WaitForSeconds(2);

        }

    }
}
