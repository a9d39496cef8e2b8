/*
 * Shows or hides this object; set also flashes yin by fading it in over 0.4 seconds and back out.
 */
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
        yin.DOFade(1, 0.4f);
        yield return new WaitForSeconds(0.4f);
        yin.DOFade(0, 0.4f);
    }
}
