/*
 * Pools the key and value buttons through a singleton. Getkbtn and Getvbtn reuse the first stored
 * instance or, when the pool is empty, instantiate a new one under its panel at scale one and the
 * local origin. clearK and clearV hide an instance, reset its state and add it back to the pool
 * for later reuse.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class valueKeyarry : MonoBehaviour
{
    public Transform valuePanl;
    public Transform keyPanl;
    public Transform Keybtn;
    public Transform Valuebtn;
    public static valueKeyarry single;
    List<KeyParent> keylist = new List<KeyParent>();
    List<ValueParent> Valuelist = new List<ValueParent>();
    private void Awake()
    {
        single = this;
    }
    //获取ValueParent
    public ValueParent Getvbtn()
    {
        ValueParent V;
        if (Valuelist.Count == 0)
        {
            Transform v = Instantiate(Valuebtn);
            v.SetParent(valuePanl);
            v.localScale = Vector2.one;
            v.localPosition = Vector3.zero;
            V = v.GetComponent<ValueParent>();
        }
        else
        {
            V = Valuelist[0];
            V.gameObject.SetActive(true);
            Valuelist.RemoveAt(0);
        }
        return V;
    }
    //获取KeyParent
    public KeyParent Getkbtn()
    {
        KeyParent K;
        if (keylist.Count == 0)
        {
            Transform k = Instantiate(Keybtn);
            k.SetParent(keyPanl);
            k.localScale = Vector2.one;
            k.localPosition = Vector3.zero;
            K = k.GetComponent<KeyParent>();
        }
        else
        {
            K = keylist[0];
            // A reused key is reset with keySetForbuy(false) before it is handed out.
            K.keySetForbuy(false);
            keylist.RemoveAt(0);
        }
        return K;
    }
    //清空K
    public void clearK(KeyParent k)
    {
        k.hasvalue = false;
        k.gameObject.SetActive(false);
        // The rotation is reset so a reused key starts unrotated.
        k.transform.localEulerAngles = Vector3.zero;
        keylist.Add(k);
    }
    //清空V
    public void clearV(ValueParent v)
    {
        // Guards against adding the same cell twice, which would later hand one object to two
        // callers.
        if (Valuelist.Contains(v)) return;
        v.gameObject.SetActive(false);
        v.xingpanl.SetActive(false);
        v.setValue(string.Empty, 0);
        Valuelist.Add(v);
    }
}
