using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//特价礼包按钮：礼包开着时显示倒计时(timeText，结束时为空)，点击打开礼包
public class Special : MonoBehaviour
{
    public static Special single;
    public Text timeText;

    void Awake()
    {
        single = this;
    }

    void Start()
    {
        isSpecial();
    }

    //礼包现在开没开：开着就显示按钮走倒计时
    public void isSpecial()
    {
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(timerun(shangcParent.timeSecond()));
    }

    IEnumerator timerun(int time)
    {
        for (; time > 0; time--)
        {
            int h = time / 3600;
            int m = time / 60 % 60;
            int s = time % 60;
            timeText.text = h > 0 ? string.Format("{0:00}:{1:00}:{2:00}", h, m, s) : string.Format("{0:00}:{1:00}", m, s);
            yield return new WaitForSecondsRealtime(1f);
        }
        timeText.text = string.Empty;
        gameObject.SetActive(false);
    }

    public void open()
    {
        Spesale.open(true);
    }
}
