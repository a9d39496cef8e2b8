/*
 * Shows a brief toast. setText looks up one of three localization keys by index (0–2), displays
 * it, waits one second and fades the CanvasGroup out over half a second, then hides the toast and
 * restores its alpha. oncomplete skips straight to that ending.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class tishi : MonoBehaviour
{
    public static tishi single;
    Text tex;
    CanvasGroup Cangroup;
    Tween fade;
    string[] str = new string[3] { "Wrong Word Length!", "Bonus Word!", "Duplicate Bonus  Word!" };
    private void Awake()
    {
        single = this;
        tex = transform.Find("Text").GetComponent<Text>();
        Cangroup = transform.GetComponent<CanvasGroup>();
        gameObject.SetActive(false);
    }
    public void setText(int type)
    {
        gameObject.SetActive(true);
        tex.text = LanguageService.Instance.GetStringByKey(str[type]);
        fade = DOTween.To(() => Cangroup.alpha, x => Cangroup.alpha = x, 0, 0.5f).SetDelay(1).OnComplete(() =>
         {
             gameObject.SetActive(false);
             Cangroup.alpha = 1;
         });
    }
    public void oncomplete() {
        if (gameObject.activeSelf) {
            // Completing the tween runs its callback at once, hiding the toast and resetting its
            // alpha.
            fade.Complete();
        }
    }
}
