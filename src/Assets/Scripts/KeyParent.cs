/*
 * Handles on-screen key tiles that the player selects by pressing and dragging across them. The
 * chosen tiles build an ordered chain in the static keys list, and moving back onto the
 * second-to-last tile drops the last one. The first assignment to rectposition places a tile at
 * once. Later assignments run startActor, which curves the tile into the anchor origin and back
 * out to its new spot, and selection is blocked while it runs. Subclasses supply tvalue,
 * gaibianzt, clear and keySetForbuy, and every instance shares press, keys and buykey.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;


public class KeyParent : MonoBehaviour {

    public static int keynum = 0;

    //标记当前是否有按着的key
    public static bool press = false;

    /// <summary>
    /// The ordered chain of selected tiles, shared by every instance; panduan only adds to or
    /// removes from its end.
    /// </summary>
    public static List<KeyParent> keys = new List<KeyParent>();
    //这个判断游戏中该key的可用性
    public static bool buykey = false;

    //判断当前是否需要切换图片
    protected bool tz = false;

    //判断该位置是否放置过key
    public bool hasvalue = false;

    public RectTransform Rect;
    /// <summary>
    /// The last target position, so an interrupted shuffle can restart from a settled point.
    /// </summary>
    private Vector2 lastV;

    //包含游戏中key的数字var
    public Text NumInGameT;
    private int _numinG;
    public Image yinimage;

    //发牌时候的担子中是否运行
    private bool shuffleflag = false;

    //发牌的时候是否能够使用habi
    public bool huacflag = false;

    public virtual string tvalue
    {
        get;
        set;
    }
    //游戏中剩余的数量
    public int NuminG
    {
        get
        {
            return _numinG;
        }
        set
        {
            _numinG = value;
            // Without buykey the count is only stored; with it, a count of zero hides the badge
            // and calls keySetForbuy(true), and any other value shows the number.
            if (buykey)
            {
                if (_numinG == 0)
                {
                    NumInGameT.transform.parent.localScale = Vector2.zero;

                    keySetForbuy(true);
                }
                else
                {
                    NumInGameT.text = value.ToString();
                }
            }
        }
    }

    //设置NumInGameT的状态和显示效果
    public void keyNumSet(bool flag,bool btnf=false)
    {
        Transform tran = NumInGameT.transform.parent;
        // With btnf, the badge pulses to 1.3 and back to 1 over 0.4 seconds, and only when the
        // count is not zero; otherwise flag shows or hides the badge.
        if (btnf)
        {
            if (_numinG != 0)
            {
                Sequence sequence = DOTween.Sequence();
                sequence.Append(tran.DOScale(1.3f, 0.3f));
                sequence.Append(tran.DOScale(1f, 0.1f));
            }
        }
        else
        {
            tran.localScale = flag ? Vector2.one : Vector2.zero;
        }

        if (flag)
        {
            // Assigning through the setter refreshes the badge text or the zero state.
            NuminG = _numinG;
        }
    }

    public virtual void keySetForbuy(bool flag)
    {
    }

    //按下去选中的方法
    void OnMouseDown()
    {
        press = true;

        panduan();
       
    }

    //移动到key上时候触发的方法
    void OnMouseEnter()
    {
        // Entering a tile adds to the selection only while a press is active, which gives drag
        // selection.
        if (press)
        {
            panduan();
        }
    }

    //判断选中的方法
    public void panduan()
    {
        //发牌时候 关闭按键激活的判定
        if (shuffleflag)
        {
            clear();
            return;
        }

        //触发使用道具时候 不进行之下的按下效果
        if (!huacflag)
        {
            //弹框时候不能进行key的按下效果
            if (ShareClass.zhepanl.activeSelf || ShareClass.Epanlf)
            {
                clear();
                return;
            }
        }

        //游戏中的key数量为0是关闭按下效果
        if (buykey && _numinG == 0)
        {
            return;
        }

        PlaySound.Psound.playsound(1);

        int num = keys.Count;

        //和倒数第二个挨着就清理
        if (num>1&&keys[num-2]==this)
        {
            KeyParent temp = keys[num - 1];
            keys.RemoveAt(num - 1);
            temp.transform.localScale = Vector3.one;

            temp.gaibianzt(0);


        }
        else
        {
            // Duplicates are rejected, so a tile appears in the chain at most once.
            if (keys.Contains(this))
            {
                return;
            }

            //少于1个时候 屏蔽引导
            if (num == 0)
            {
                tishi.single.oncomplete();
            }

            keys.Add(this);

            gaibianzt(1);
        }
    }

    //切换key动画效果
    public virtual void gaibianzt(int type)
    {

    }

    //用于发牌时候的未发牌和发牌动画效果
    public Vector2 rectposition
    {
        set
        {
            // When a move is already running, it is stopped and the tile snaps to the previous
            // target before the new animation starts.
            if (hasvalue)
            {
                StopCoroutine("startActor");

                Rect.anchoredPosition = lastV;
                StartCoroutine("startActor", value);

                lastV = value;
            }
            else
            {
                hasvalue = true;

                Rect.anchoredPosition = value;
                lastV = value;

                gameObject.SetActive(true);
            }

        }
    }

    //发牌动画效果
    IEnumerator startActor(Vector2 position)
    {
        shuffleflag = true;

        transform.DOLocalRotate(new Vector3(0, 0, -360), 0.3f, RotateMode.FastBeyond360);
        transform.DOScale(new Vector3(0.75f, 0.75f, 1), 0.3f);

        Vector2 pos = Rect.anchoredPosition;
        float off = 1;
        // Sets the control point of a curved path; with off = 1 and pos = (100,0), v = (50,-100).
        Vector2 v = new Vector2(pos.y / off + pos.x / 2, -pos.x / off + pos.y / 2);

        float t = 0;
        float time = 0;

        while (true)
        {
            t += Time.deltaTime;

            // Clamping makes the last frame land exactly at time 1, so the equality check below
            // ends the loop.
            if (t > 0.3f)
            {
                t = 0.3f;
            }

            time = t / 0.3f;


            // Nested lerps trace a quadratic Bezier from pos through v to the origin.
            Vector2 pos1 = Vector2.Lerp(pos, v, time);
            Vector2 pos2 = Vector2.Lerp(v, Vector2.zero, time);
            Vector2 pos3 = Vector2.Lerp(pos1, pos2, time);
            Rect.anchoredPosition = pos3;


            yield return null;

            if (t == 0.3f)
            {
                Rect.anchoredPosition = Vector2.zero;
                break;
            }
        }
        yield return new WaitForSeconds(0.1f);

        transform.DOLocalRotate(new Vector3(0, 0, 360), 0.3f, RotateMode.FastBeyond360);
        transform.DOScale(Vector3.one, 0.3f);

        pos = position;
        v = new Vector2(pos.y / off + pos.x / 2, -pos.x / off + pos.y / 2);

        t = 0;
        while (true)
        {
            t += Time.deltaTime;

            if (t > 0.3f)
            {
                t = 0.3f;
            }

            time = t / 0.3f;

            Vector2 pos1 = Vector2.Lerp(Vector2.zero, v, time);
            Vector2 pos2 = Vector2.Lerp(v, pos, time);
            Vector2 pos3 = Vector2.Lerp(pos1, pos2, time);
            transform.localPosition = pos3;


            yield return null;

            if (t == 0.3f)
            {
                Rect.anchoredPosition = position;
                tiaoz();

                // Selection stays blocked until the tile reaches its target.
                shuffleflag = false;
                break;
            }
        }
    }

    protected void tiaoz()
    {

        if (tz)
        {
            // Gives an integer tilt from -10 to 9 degrees; when Theme is non-zero, the badge is
            // turned by -n.
            int n = Random.Range(-10, 10);
            transform.DOLocalRotate(new Vector3(0, 0, n), 0.2f).SetEase(Ease.Linear);

            if (ShareClass.Theme != 0)
            {
                NumInGameT.transform.parent.DOLocalRotate(new Vector3(0, 0, -n), 0.2f).SetEase(Ease.Linear);
            }

        }

    }
    //清除所有key状态的方法
    public virtual void clear()
    {
       
    }

    /// <summary>
    /// Holds the looping fade so the false branch can kill it.
    /// </summary>
    Sequence yinsequence;
    //特买时候 激活图片状态
    public void yingactive(bool flag)
    {
        if (flag)
        {
            yinimage.gameObject.SetActive(true);
            yinimage.color = new Color(1, 1, 1, 0.5f);
            Sequence sequence = DG.Tweening.DOTween.Sequence();
            sequence.Append(yinimage.DOFade(1, 1));
            sequence.Append(yinimage.DOFade(0.5f, 1));
            // -1 loops forever, so the alpha pulses 0.5→1→0.5 every two seconds.
            sequence.SetLoops(-1);
            yinsequence = sequence;
        }
        else
        {
            yinimage.gameObject.SetActive(false);
            yinsequence.Kill();
        }
    }
}
