using DG.Tweening;
using UnityEngine;

//游戏里的树叶数(suye)：过关得到的树叶从过关面板飞进来，数字跟着加
public class suyeM : suye
{
    public Transform leaf;//飞的树叶

    public static new suyeM single
    {
        get
        {
            return suye.single as suyeM;
        }
    }

    public void addsuye(int n, Transform from, float delay)
    {
        leaves = getTreeNum();//树的成长(Growchange)马上按新的数算
        int shown = leaves - n;
        suyenum.text = shown.ToString();
        for (int i = 0; i < n; i++)
        {
            Transform t = Instantiate(leaf, transform);
            t.position = from.position;
            t.gameObject.SetActive(true);
            int now = shown + i + 1;
            t.DOMove(suyenum.transform.position, 0.5f).SetDelay(delay + i * 0.1f).OnComplete(() =>
            {
                suyenum.text = now.ToString();
                Destroy(t.gameObject);
            });
        }
    }
}
