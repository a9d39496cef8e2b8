/*
 * Keeps the drawn path between selected keys in step with KeyParent.keys. Each change moves the
 * live line to the newest key and then either retires the newest segment or adds one between the
 * last two keys. Segments are pooled in bsl and reused before any new one is instantiated. clear
 * returns every active segment to the pool.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class lines : MonoBehaviour {
    public Xline xline;
    public Transform sline;
    private List<sline> bsl = new List<sline>();
    private  List<sline> Nsl = new List<sline>();
    private void Start()
    {
        keyBtn.line = this;
    }
    public void change()
    {
        int kn = KeyParent.keys.Count;
        Vector2 t = KeyParent.keys[kn-1].Rect.anchoredPosition;
        xline.setPoint(t);
        // Nsl keeps one segment per consecutive key pair. For example, after 3 keys drop to 2, Nsl
        // still holds 2 segments, so the newest one is pooled. After 2 keys grow to 3, a segment
        // from key 1 to key 2 is added. With a single key, no segment is added.
        if (Nsl.Count > kn-1)
        {
            int n = Nsl.Count - 1;
            sline sl = Nsl[n];
            sl.gameObject.SetActive(false);
            Nsl.RemoveAt(n);
            bsl.Add(sl);
        }
        else
        {
            if (kn<2)
            {
                return;
            }
            sline sl = getsline();
            Vector2 st = KeyParent.keys[kn-2].Rect.anchoredPosition;
            sl.setPosition(st, t);
            Nsl.Add(sl);
        }
       
    }
    sline getsline()
    {
        sline sl = null;
        if (bsl.Count>0)
        {
            sl = bsl[0];
            bsl.RemoveAt(0);
        }
        else
        {
            Transform t = GameObject.Instantiate(sline);
            t.SetParent(transform);
            t.localScale = Vector2.one;
            // First sibling, so segments draw behind the other children.
            t.SetAsFirstSibling();
            sl = t.GetComponent<sline>();
        }
        return sl;
    }
    public void clear()
    {
        foreach (var item in Nsl)
        {
            item.gameObject.SetActive(false);
            bsl.Add(item);
        }
        Nsl.Clear();
        xline.gameObject.SetActive(false);
    }
}
