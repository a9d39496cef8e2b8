using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//on the main camera: the screen fades to black before a scene change and back after it
public class SceneFadeInOut : MonoBehaviour
{
    public Image mask;
    public float time = 0.5f;

    public void startFade(Action callback)
    {
        StartCoroutine(fade(0f, 1f, callback));
    }

    public void startShow(Action callback)
    {
        StartCoroutine(fade(1f, 0f, callback));
    }

    IEnumerator fade(float from, float to, Action callback)
    {
        mask.gameObject.SetActive(true);
        for (float passed = 0f; passed < time; passed += Time.deltaTime)
        {
            mask.color = new Color(0f, 0f, 0f, Mathf.Lerp(from, to, passed / time));
            yield return null;
        }
        mask.color = new Color(0f, 0f, 0f, to);
        mask.gameObject.SetActive(to > 0f);
        callback();
    }
}
