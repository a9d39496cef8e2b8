/*
 * Shakes a transform 10 units left and right over 0.4 seconds, then snaps it back to its starting
 * local position.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class DotweenAction
{
    public static void shake(Transform tran)
    {
        Vector3 v3 = tran.localPosition;
        Sequence seq = DOTween.Sequence();
        seq.Append(tran.DOLocalMoveX(v3.x - 10, 0.1f));
        seq.Append(tran.DOLocalMoveX(v3.x + 10, 0.1f));
        seq.SetLoops(2, LoopType.Yoyo).OnComplete(() => { tran.localPosition = v3; });
    }
}
