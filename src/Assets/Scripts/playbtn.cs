/*
 * While enabled, pulses two images on a loop: each one tweens its scale from one back to its
 * current scale and fades from a set alpha to zero over 3 seconds. img2 starts 0.6 s after img1,
 * and each round lasts 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class playbtn : MonoBehaviour {

    public Image img1;
    public Image img2;

    void OnEnable() {
        StartCoroutine(playactor());
    }

    private IEnumerator playactor()
    {
        while(true){
        img1.transform.DOScale(Vector3.one,3).From();
        img1.color = new Color(1,1,1,150/255f);
        img1.DOFade(0,3);        
        yield return new WaitForSeconds(0.6f);
        img2.transform.DOScale(Vector3.one, 3).From();
        img2.color = new Color(1, 1, 1,200/255f);
        img2.DOFade(0, 3);        
        yield return new WaitForSeconds(2.4f);
        }
    }


}
