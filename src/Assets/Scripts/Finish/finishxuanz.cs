/*
 * Spins two transforms in opposite directions at a constant speed of one full turn per 30 seconds,
 * looping forever while enabled; disabling kills both tweens, so re-enabling does not stack a
 * second rotation.
 */
using UnityEngine;
using DG.Tweening;
public class finishxuanz : MonoBehaviour {
    public Transform xuanz1, xuanz2;
    void OnEnable()
    {
        xuanz1.DOBlendableRotateBy(new Vector3(0, 0, 360), 30, RotateMode.FastBeyond360).SetEase( Ease.Linear).
            SetLoops(-1, LoopType.Restart);
        xuanz2.DOBlendableRotateBy(new Vector3(0, 0,-360), 30, RotateMode.FastBeyond360).SetEase( Ease.Linear).
          SetLoops(-1, LoopType.Restart);
    }
    void OnDisable()
    {
        xuanz1.DOKill();
        xuanz2.DOKill();
    }
}
