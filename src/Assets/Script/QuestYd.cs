/*
 * Shows a quest guide popup once: yd decides whether to spawn it; Start marks it seen, pulses the
 * hand and moves the task button into it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class QuestYd : tanchuang {

    public RectTransform shou;

    public static bool yd()
    {
        // Skipped when the stored lbanben value exceeds 4.8 or the guide was already shown.
        if (PlayerPrefs.GetFloat("lbanben")>4.8f || PlayerPrefs.HasKey("questyd4_9"))
        {
            return false;
        }
        CreatPrefabsForName("QuestYd", 0);
        return true;
    }

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("questyd4_9", 1);
        shoudong();
        Transform trans = GameObject.Find("Canvas/taskbtn").transform;
        trans.SetParent(this.transform);
        trans.SetAsFirstSibling();
    }

    public void shoudong()
    {
        Sequence seq = DOTween.Sequence();
        shou.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        seq.Append(shou.DOScale(0.95f, 0.5f));
        seq.Append(shou.DOScale(1.05f, 0.5f));
        // A loop count of -1 repeats the one-second shrink-and-grow forever.
        seq.SetLoops(-1);
    }

    public override void tyback()
    {
        base.tyback();
    }
}
