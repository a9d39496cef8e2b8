/*
 * Runs a hint button that pulses an inherited image's alpha between 0.8 and 0.3 forever and shows
 * the hint price. Its shake override rocks the deng transform to -10 and then +10 degrees, and
 * afterwards calls the inherited clear.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class theme_hintshake : HintshakeP
{

    public Transform deng;
    // Use this for initialization
    void Start()
    {
        timeMove();
        shan();
        hinttext.text = NewCelue.single.GethintPrice().ToString();
    }
    private void shan()
    {
        ying=DOTween.Sequence();
        ying.Append(yim.DOFade(0.8f, 1.5f));
        ying.Append(yim.DOFade(0.3f, 1.5f));
        ying.SetLoops(-1);
        // If the endless pulse is paused, the image is left at its dim 0.3 alpha rather than
        // frozen mid-fade.
        ying.OnPause(() => { yim.color = new Color(1f, 1f, 1f,0.3f); });
    }
    protected override void shake()
    {
        yim.color = Color.white;
        Sequence seq = DOTween.Sequence();
        seq.Append(deng.DORotate(new Vector3(0, 0, -10), 0.15f));
        seq.Append(deng.DORotate(new Vector3(0, 0, 10), 0.15f));
        // Yoyo over two loops plays the -10/+10 swing forward and then back, then the rotation is
        // forced to zero.
        seq.SetLoops(2, LoopType.Yoyo).OnComplete(() => { deng.rotation = Quaternion.Euler(0,0,0); });

        clear();
    }
}
