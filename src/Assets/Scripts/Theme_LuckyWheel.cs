/*
 * Adds themed visuals to the lucky wheel: a prize label, a pulsing spin prompt, and a glow ring
 * and rotating light while the wheel spins. The overrides hook into the base class flow. The
 * prompt tweens are built on the first activation, restarted on later ones, and paused when a spin
 * starts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Theme_LuckyWheel : LuckyWheel
{
    public Text t;
    public Image spinim, quan;
    public Transform guangxiao;
    Tweener spintween, tween;
    protected override void initjlpan()
    {
        base.initjlpan();
        // Maps the prize index set by the base class to its label; any other index leaves the text
        // as it was.
        switch (prize)
        {
            case 0:
                t.text = "Definition";
                break;
            case 1:
                t.text = "30 Coins";
                break;
            case 2:
                t.text = "100 Coins";
                break;
            case 3:
                t.text = "Hint";
                break;
            case 4:
                t.text = "Letter-Hint";
                break;
            default:
                break;
        }
    }
    protected override void zhuanpactive()
    {
        base.zhuanpactive();
        // Both looping tweens are created only once. Pausing them resets the sprite to transparent
        // and the button to unit scale, so a paused prompt looks idle.
        if (spintween == null)
        {
            spintween = spinim.DOFade(1, 0.6f).SetLoops(-1, LoopType.Yoyo).OnPause(() =>
            {
                spinim.color = new Color(1, 1, 1, 0);
            });
            tween = spainbtn.transform.DOScale(0.95f, 0.5f).SetLoops(-1, LoopType.Yoyo).OnPause(() =>
             {
                 spainbtn.transform.localScale = Vector3.one;
             }).SetEase( Ease.Linear)  ;
        }
        else
        {
            spintween.Restart(true, -1);
            tween.Restart(true, -1);
        }
    }
    protected override void Spainaction()
    {
        // sudu stays at 3 for the 3-second light rotation and goes back to 1 when it completes.
        // The ring fades over six half-second yoyo steps, also 3 seconds, and then snaps to opaque
        // white.
        sudu = 3;
        quan.gameObject.SetActive(true);
        guangxiao.DORotate(new Vector3(0, 0, -720), 3, RotateMode.FastBeyond360).SetEase(Ease.Linear).
            OnComplete(() =>
            {
                quan.gameObject.SetActive(false);
                sudu = 1;
            });
        quan.DOFade(0.5f, 0.5f).SetLoops(6, LoopType.Yoyo).OnComplete(()=>
        {
            quan.color = Color.white;
        });
        spintween.Pause();
        tween.Pause();
    }

}
