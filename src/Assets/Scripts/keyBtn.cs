/*
 * Letter key on the word board. gaibianzt sets its sprite for state type, where 0 is normal. When
 * KeyParent.buykey is set it also swaps the backing sprite, and for any nonzero state it shows a
 * glow that fades in and out over 0.8 seconds. Each change refreshes the shared line and the word
 * text in GameScene. clear resets every selected key to 0 and empties the list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class keyBtn : KeyParent
{
    public Sprite[] sp;
    public Sprite[] buysp;
    public Image keyimage;
    public Text text;
    private Image buyim;
    private Color c0 = new Color32(100, 100, 100, 255);
    private Color c1 = new Color32(7, 58, 101, 255);
    /// <summary>
    /// Shared by all keys; it must be assigned before gaibianzt or clear is called.
    /// </summary>
    public new static lines line;
    private void Awake()
    {
        // buyim is the Image on the parent of NumInGameT, found once here.
        buyim = NumInGameT.transform.parent.GetComponent<Image>();
    }
    public override string tvalue { get { return text.text; } set { text.text = value; } }
    public override void keySetForbuy(bool flag)
    {
        if (flag)
        {
            keyimage.color = c0;
            text.color = c1;
        }
        else
        {
            keyimage.color = Color.white;
            text.color = Color.white;
        }
    }
    public override void gaibianzt(int type)
    {
        keyimage.sprite = sp[type];
        if (KeyParent.buykey) //是否购买得字母 ，改变底部得图；
        {
            buyim.sprite = buysp[type];
        }
        if (type == 0) //是否发光
        {
            yinimage.gameObject.SetActive(false);
            StopCoroutine("yinactor");
            DOTween.Kill(yinimage);
        }
        else
        {
            yinimage.gameObject.SetActive(true);
            yinimage.color = new Color(1, 1, 1,0);
            StartCoroutine("yinactor");
        }
        line.change(); //选择发生改变 
        GameScene.single.xText.gengxingtext(); //更新文字
    }

    IEnumerator yinactor()
    {
        yinimage.DOFade(1,0.4f);
        yield return new WaitForSeconds(0.4f);
        yinimage.DOFade(0, 0.4f);
    }
    public override void clear()
    {
        foreach (keyBtn k in keys)
        {
            k.gaibianzt(0);
        }
        keys.Clear();
        line.clear();
    }
}
