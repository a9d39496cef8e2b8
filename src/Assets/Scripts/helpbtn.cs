/*
 * Swaps btn between two sprites: set shows im[1] and flashes yin, and clear restores im[0].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class helpbtn : MonoBehaviour {
    public Sprite[] im;
    public Image yin;
    public Image btn;

    public void set()
    {
        btn.sprite = im[1];
        StartCoroutine(yinactor());
    }
    public void clear() {
        btn.sprite = im[0];
    }

    IEnumerator yinactor()
    {
        // Fades yin in over 0.4 seconds, then back out.
        yin.DOFade(1,0.4f);
        yield return new WaitForSeconds(0.4f);
        yin.DOFade(0, 0.4f);
    }

}
