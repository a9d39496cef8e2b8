/*
 * Gives a button an endless fade of yim and, when HintshakeP calls shake, a short horizontal
 * jiggle that ends back at the anchoredPosition saved in Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class hintBtnshake: HintshakeP {
	public Vector2 position;
    private RectTransform rect;
    private float x;
    void Start () {
        timeMove();
        rect= transform as RectTransform;
        position = rect.anchoredPosition;
        x = transform.localPosition.x;
        shan();
    }

    private void shan()
    {
        ying = DOTween.Sequence();
        ying.Append(yim.DOFade(1,1.5f));
        ying.Append(yim.DOFade(0, 1.5f));
        ying.SetLoops(-1);
        ying.OnComplete(()=> {
            yim.color = new Color(1, 1, 1, 0);
        });
    }
	protected override void shake () {
        yim.color = Color.white;
        Sequence s = DOTween.Sequence();
        s.Append(transform.DOLocalMoveX(x-15, 0.15f));
        s.Append(transform.DOLocalMoveX(x+15, 0.15f));   
        // Two yoyo loops of the left and right moves last 0.6 seconds, and then anchoredPosition
        // is restored from the saved value.
        s.SetLoops(2, LoopType.Yoyo).OnComplete(()=> {
            rect.anchoredPosition = position; });
        HintshakeP.clear();
    }
}
