using DG.Tweening;
using UnityEngine;

//按钮上的扫光：能按时(up)一遍遍扫过，不能按时(down)停下隐藏
public class Saoguangbtn : MonoBehaviour
{
    public RectTransform guang;
    Tween sao;

    public void up()
    {
        guang.gameObject.SetActive(true);
        if (sao == null)
        {
            sao = guang.DOLocalMoveX(-guang.localPosition.x, 1.5f).SetLoops(-1);
        }
        else
        {
            sao.Restart();
        }
    }

    public void down()
    {
        if (sao != null)
        {
            sao.Pause();
        }
        guang.gameObject.SetActive(false);
    }
}
