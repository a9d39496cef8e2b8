using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class helpxian : MonoBehaviour
{
    public Image yin;
    public void set()
    {
        gameObject.SetActive(true);
        StartCoroutine(yinactor());
    }
    public void clear()
    {
        gameObject.SetActive(false);
    }

    IEnumerator yinactor()
    {
        ShortcutExtensions46.DOFade(yin, 1, 0.4f);
        yield return new WaitForSeconds(0.4f);
        ShortcutExtensions46.DOFade(yin, 0, 0.4f);
    }
}
