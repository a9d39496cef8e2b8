/*
 * Themed variant of the prize wheel that adds looping highlight tweens and a spin effect. initim
 * loads language sprites and gives the spin button normal and pressed/disabled images.
 * zhuanpactive starts two endless yoyo tweens, and Spainaction plays a 3-second ring fade and glow
 * rotation, then pauses those tweens; their OnPause callbacks reset the image's alpha and the
 * button's scale.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Theme_LuckDay : LuckDay
{
    public Image spinim;//spain图片
    public Image quan;
    public Transform guangxiao;
    private Tweener spintween;//spain闪烁的特效
    private Tweener tween;//btn闪烁的特效

    private SpriteScriptableObject sso;

    protected override void initim()
    {
        sso = Resources.Load<SpriteScriptableObject>("Sprite/" + ShareClass.languageNow);
        sso.Init();
        spinim.sprite = sso.nameSpriteDir["spinyun-" + ShareClass.languageNow];
        titleim.sprite = sso.nameSpriteDir["daily-" + ShareClass.languageNow + "-1"];
        changebtn(spainbtn);// 变化图标
    }

    //转盘btn的type
    private void changebtn(Button btn)
    {
        Sprite normalS = sso.nameSpriteDir["spin-" + ShareClass.languageNow+"-0"];
        Sprite otherS = sso.nameSpriteDir["spin-" + ShareClass.languageNow + "-1"];
        btn.GetComponent<Image>().sprite = normalS;
        SpriteState state = new SpriteState();
        state.highlightedSprite = normalS;
        state.pressedSprite = otherS;
        // Pressed and disabled share one sprite, so once Spain disables the button it keeps the
        // pressed look.
        state.disabledSprite = otherS;
        btn.spriteState = state;
    }

    //将按键闪烁化
    protected override void zhuanpactive()
    {
        base.zhuanpactive();
        // Loops -1 repeats forever; the OnPause handler leaves the image invisible once
        // Spainaction pauses this tween.
        spintween = spinim.DOFade(1, 0.6f).SetLoops(-1, LoopType.Yoyo).OnPause(() =>
        {
            spinim.color = new Color(1, 1, 1, 0);
        });
        tween = spainbtn.transform.DOScale(0.95f, 0.5f).SetLoops(-1, LoopType.Yoyo).OnPause(() =>
        {
            spainbtn.transform.localScale = Vector3.one;
        }).SetEase(Ease.Linear);
    }


    //转盘旋转后停止闪烁
    protected override void Spainaction()
    {
        sudu = 3;
        quan.gameObject.SetActive(true);
        base.Spainaction();
        guangxiao.DORotate(new Vector3(0, 0, -720f), 3f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
        {
            quan.gameObject.SetActive(false);
            sudu = 1;
        });
        // Six 0.5 s yoyo loops last 3 s, the same as the guangxiao rotation above.
        quan.DOFade(0.5f, 0.5f).SetLoops(6, LoopType.Yoyo).OnComplete(() =>
        {
            quan.color = UnityEngine.Color.white;
        });

        spintween.Pause();
        tween.Pause();
    }
}
