using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//树的成长进度条：这一阶段得到的树叶(suye.lnum / suye.lznum)
public class jindu : MonoBehaviour
{
    public static jindu single;
    public Image bar;

    void Awake()
    {
        single = this;
    }

    void Start()
    {
        added();
    }

    //过关得到n片树叶，delay后一片一片加；满了等树长大(added)
    public void add(int n, float delay)
    {
        float to = Mathf.Min(1f, (float)(suye.lnum + n) / suye.lznum);
        DOTween.To(() => bar.fillAmount, x => bar.fillAmount = x, to, n * 0.1f).SetDelay(delay);
    }

    //树长大了：新阶段的进度
    public void added()
    {
        bar.fillAmount = (float)suye.lnum / suye.lznum;
    }
}
