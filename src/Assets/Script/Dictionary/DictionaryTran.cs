/*
 * Builds and sizes the rows of the dictionary panel. wordtype fills one part with meaning rows
 * made from Wtext prefabs, then grows to fit once layout has run. myScrollbar keeps its scrollbar
 * hidden until it moves and fades it out after it settles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using DG.Tweening;

public class Wtext : MonoBehaviour
{
    public Text num, selftext;
}
public class myScrollbar : MonoBehaviour
{
    private Scrollbar scrbar;
    private CanvasGroup Grop;
    private float old;
    private float now;
    private Tween t;
    void Start()
    {
        scrbar = GetComponent<Scrollbar>();
        Grop = GetComponent<CanvasGroup>();
        Grop.alpha = 0;
        StartCoroutine(jianshi());
    }
    /// <summary>
    /// Kills a running fade and records the value that jianshi samples.
    /// </summary>
    public void onValueChange()
    {
        t.Kill(false);
        Grop.alpha = 1;
        now = scrbar.value;
    }
    IEnumerator jianshi()
    {
        yield return new WaitForSeconds(0.4f);
        // A size of 1 means all the content fits, so the scrollbar is removed.
        if(scrbar.size == 1)
        {
            Destroy(gameObject);
        }
        while (true)
        {
            yield return new WaitForSeconds(0.3f);
            // Every 0.3 s, a change of less than 0.01 since the last recorded value starts a 0.3 s
            // fade to transparent.
            if (Mathf.Abs(now - old) < 0.01f)
            {
                t = DOTween.To(() => Grop.alpha, x => Grop.alpha = x, 0f, 0.3f);
            }
            else
            {
                old = now;
            }

        }
    }
}
public class wordtype : MonoBehaviour
{
    public Text type;
    public RectTransform Meaning;
    public Color c;
    public Transform Wttran;
    public int leftnum;
    public void set(meanP p)
    {
        type.text = p.type;
        int leng = p.mean.Length;
        var layout = Meaning.GetComponent<VerticalLayoutGroup>();
        // Several meanings get numbers and leftnum padding, while a single meaning gets no number
        // and padding 70.
        if (leng > 1)
        {
            layout.padding.left = leftnum;
            for (int i = 0; i < leng; i++)
            {
                Create(p.mean[i], i + 1);
            }
        }
        else
        {
            Create(p.mean[0]);
            layout.padding.left = 70;
        }
    }
    private void Create(meanA s, int n = 0)
    {
        Wtext entry = tcreat();
        if (n > 0)
        {
            entry.num.text =string.Format("{0}. ", n);
            entry.num.gameObject.SetActive(true);
        }
        entry.selftext.text = Textchuli(s.meanAndex[0]);
        // The strings after the first in meanAndex appear, in color c, only when the panel has
        // nothing hidden.
        if (DictionaryPanl.finish)
        {
            for (int i = 1, j = s.meanAndex.Length; i < j; i++)
            {
                entry = tcreat();
                entry.selftext.text = Textchuli(s.meanAndex[i]);
                entry.selftext.color = c;
            }
        }
    }
    /// <summary>
    /// Capitalizes the first letter, tightens spaced dashes and slashes, and adds a period after a
    /// final letter: "to run - fast" becomes "To run-fast.".
    /// </summary>
    string Textchuli(string str)
    {
        string st = str.Substring(0, 1).ToUpper() + str.Substring(1);
        st = st.Replace(" - ", "-");
        st = st.Replace(" / ", "/");
        if (Regex.Matches(st.Substring(st.Length - 1), "[a-zA-Z]").Count > 0)
        {
            st = st + ".";
        }
        return st;
    }
    Wtext tcreat()
    {
        Transform tran = Instantiate(Wttran);
        Wtext w = tran.GetComponent<Wtext>();
        tran.SetParent(Meaning);
        tran.localScale = Vector3.one;
        tran.localPosition = Vector3.zero;
        return w;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(sethigh());
    }

    IEnumerator sethigh()
    {
        float old = Meaning.rect.height;
        // Rebuilds each frame until Meaning has grown by at least 1 unit, so the rows made in set
        // are measured before this row takes Meaning's height plus 70.
        while (Meaning.rect.height - old < 1)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(Meaning);
            yield return new WaitForEndOfFrame();
        }
        float now = Meaning.rect.height;
        RectTransform rect = transform as RectTransform;
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, Meaning.rect.height + 70);

    }

}
