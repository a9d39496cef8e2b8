/*
 * Guide overlay that lifts a target transform into itself and puts a looping pulsing hand over a
 * second transform. The button handler gives the target back to its old parent and destroys the
 * overlay.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RewardYd:MonoBehaviour
{
    public Transform shou;
    Transform parent;
    Transform _p;
    Transform _b;
    public void init(Transform p,Transform b,bool daily=false)
    {
        shoudong();
        parent = p.parent;
        p.SetParent(transform);
        // First sibling, so the overlay's own children, the hand among them, draw over the lifted
        // target.
        p.SetAsFirstSibling();
        _p = p;
        _b = b;
        shou.position = b.position;
        if (daily)
        {
            var srt = shou as RectTransform;
            var vec = srt.anchoredPosition;
            Debug.Log(vec);
            vec += new Vector2(70, 80);
            srt.anchoredPosition = vec;
        }
    }
    public void shoudong()
    {
        Sequence Saction = DOTween.Sequence();
        shou.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        Saction.Append(shou.DOScale(0.95f, 0.5f));
        Saction.Append(shou.DOScale(1.05f, 0.5f));
        Saction.SetLoops(-1, LoopType.Restart);
    }
    public void button()
    {
        _p.SetParent(parent);
        Destroy(gameObject);
    }
}
