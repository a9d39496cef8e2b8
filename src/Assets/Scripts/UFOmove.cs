/*
 * Animates the UFO piece: the dish bobs and cycles sprites, and on a later gain the UFO flies to
 * endPosition, then its tail shrinks while it drops to its resting height, and the bobbing
 * restarts. init must run first because it caches the dish Image and sets the heights that the
 * flight and the landing use. Bobbing is paused during the flight.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UFOmove : FrogAndUFO
{
    private Sequence t, land;
    public RectTransform pan;
  private Image panIm;

    public Sprite[] panspr;
    public Transform Tail;
    Vector2 p;
    public override void init(float size)
    {
        hight = 60;
        FrogAndUFO.single = this;
        panIm = pan.GetComponent<Image>();
        huangd();
        StartCoroutine(xuanzhuan());
        // Sizes scale against a 190 base. For size 380, rate is 2, so endPosition.y becomes 120,
        // the resting height becomes 20 and the scale becomes 2.4.
        float rate = size / 190;
        hight *= rate;
        endPosition.y = hight;
        hight = 10 * rate;
        p.y = hight;
        transform.localScale = Vector2.one * (1.2f * rate);
        gainreFerP(true);
    }
    IEnumerator xuanzhuan()
    {
        int n = 0;
        WaitForSeconds time = new WaitForSeconds(0.1f );
        while (true)
        {
            // Steps through the first four sprites at 0.1-second intervals, so panspr needs at
            // least four entries.
            panIm.sprite = panspr[n];
            yield return time;
            n++;
            if (n>=4)
            {
                n = 0;
            }

        }
    }
    protected void huangd()
    {
        if (t==null)
        {
            t = DOTween.Sequence();
            t.Append(pan.DOLocalMoveY(10, 0.2f).SetEase(Ease.Linear));
            t.Append(pan.DOLocalMoveY(-10, 0.4f).SetEase(Ease.Linear));
            t.Append(pan.DOLocalMoveY(0, 0.2f).SetEase(Ease.Linear));
            t.SetLoops(-1, LoopType.Restart);
            t.OnPause(delegate {
                pan.anchoredPosition = Vector2.zero;
                }); 
        }
        else
        {
            t.Restart(true,-1);
        }
       
    }

    protected override void afterGain( bool first)
    {
        // A first gain, or NotM, snaps the UFO to its resting point with no flight.
        if (first|| NotM)
        {
            transform.localPosition = p;

        }
        else
        {
            transform.DOKill();
            if (t != null)
            {
                t.Pause();
            }
            if (land!=null)
            {
                land.Kill();
            }
          
            

            transform.DOLocalMove(endPosition, 1).SetDelay(delay).OnComplete ( delegate { xialuo() ; });
            // The delay applies to this one flight only.
            delay = 0;
        }
       
    }
    void xialuo()
    {
        Tail.localScale = Vector2.one;
        land = DOTween.Sequence();
        land.Append(Tail.DOScaleX(0, 1f));
        land.Append(transform.DOLocalMoveY(hight, 1f));
        land.OnComplete(delegate { huangd(); });
        // If the landing is killed by a new flight, the tail collapses to zero width.
        land.OnKill(delegate { Tail.localScale = new Vector2(0, 1); });
    }
}
