/*
 * Manages the letter tiles of the word being built, and the star bursts. get takes a tile from the
 * beiy pool or instantiates one, and parents it to rect or to this object. Eword flies every tile
 * in now to Ewposition and plays three star bursts. zhenque flies each tile to its own target at a
 * scaled size. Both clear now straight after starting the coroutines, and each finished tile is
 * hidden and returned to the pool. cuowu shakes rect, then hides it and clears str.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class xsTextP : MonoBehaviour
{
    public List<Transform> now = new List<Transform>();
    public List<Transform> beiy = new List<Transform>();
    public List<Image> xingby = new List<Image>();
    public Transform prefab;
    public Transform xingpfab;
    public Sprite xingspr;
    public RectTransform rect;
    public string str;
    public Transform Ewposition;
    protected Vector3 lp;
    public bool istheme = false;
    // Use this for initialization
    void Start()
    {
        lp = rect.localPosition;
    }
    public virtual void moveRedy() { }
    public void Eword()
    {
        moveRedy();
        for (int i = 0; i < now.Count; i++)
        {
            now[i].SetParent(Ewposition);
            StartCoroutine(move(Ewposition.position, 0.5f, i));
        }
        for (int i = 0; i < 3; i++)
        {
            Image xingIm = getxing();
            StartCoroutine(xing(i, xingIm));
        }
        now.Clear();
    }
    public virtual void zhenque(List<Vector3> position, float vSize)
    {
        moveRedy();
        // Target scale from the slot size; for example, vSize 100 gives 0.8.
        float scal = vSize / 100 * 0.8f;
        for (int i = 0; i < now.Count; i++)
        {

            // position needs at least as many entries as now, matched by index.
            StartCoroutine(move(position[i], scal, i));
        }
        now.Clear();
    }
    public virtual void gengxingtext() { }
    public virtual void Texttest(string Tstr) { }
    public Transform get()
    {
        Transform tr;
        if (beiy.Count > 0)
        {
            tr = beiy[0];
            tr.gameObject.SetActive(true);
            beiy.RemoveAt(0);
        }
        else
        {
            tr = Instantiate(prefab);
            tr.localPosition = Vector3.zero;
        }
        // Theme layouts put tiles under rect, and others under this object.
        if (istheme)
        {
            tr.SetParent(rect);

        }
        else
        {
            tr.SetParent(transform);

        }
        tr.localScale = Vector2.one;
        return tr;
    }
    Image getxing()
    {
        Image im;
        if (xingby.Count > 0)
        {
            im = xingby[0];
            im.gameObject.SetActive(true);
            xingby.RemoveAt(0);
        }
        else
        {
            Transform tr = Instantiate(xingpfab);
            tr.SetParent(Ewposition);
            tr.localScale = Vector2.one;
            RectTransform r = tr as RectTransform;
            r.anchoredPosition = Vector2.zero;
            im = tr.GetComponent<Image>();
            im.sprite = xingspr;
        }
        return im;
    }
    IEnumerator move(Vector3 position, float scal, int n)
    {
        // The tile is read before the first yield. StartCoroutine runs up to that point at once,
        // while now is cleared right after the loop that starts these coroutines.
        Transform tran = now[n];
        if (n == 0)
        {
            yield return null;
        }
        else
        {
            // Tiles are staggered by 0.05 s each; for example, tile 3 waits 0.15 s.
            yield return new WaitForSeconds(0.05f * n);
        }
        tran.DOMove(position, 0.3f);
        tran.DOScale(scal, 0.3f);
        // The wait matches the 0.3 s tween, so the tile is hidden and pooled only once it arrives.
        yield return new WaitForSeconds(0.3f);
        tran.gameObject.SetActive(false);
        beiy.Add(tran);
    }
    IEnumerator xing(int n, Image xing)
    {
        // Stars start at 0.3, 0.5 and 0.7 s. Each grows to 2 and fades to 0.2 over 0.6 s, then is
        // reset to full size and white before pooling.
        float time = 0.3f + 0.2f * n;
        yield return new WaitForSeconds(time);
        xing.transform.DOScale(2, 0.6f);
        xing.DOFade(0.2f, 0.6f);
        yield return new WaitForSeconds(0.6f);
        xing.transform.localScale = Vector2.one;
        xing.color = Color.white;
        xing.gameObject.SetActive(false);
        xingby.Add(xing);
    }
    public void cuowu()
    {
        // A wrong word breaks the combo.
        ShareClass.PlayCombo = 0;
        ShareClass.isComboing = false;
        Sequence seq = DOTween.Sequence();
        seq.Append(rect.DOLocalMoveX(-10, 0.1f));
        seq.Append(rect.DOLocalMoveX(10, 0.1f));
        // Yoyo over two loops plays the -10/+10 shake forward and back, then rect is recentred,
        // hidden and its string cleared.
        seq.SetLoops(2, LoopType.Yoyo).OnComplete(() =>
        {
            rect.anchoredPosition = new Vector2(0, 0);
            rect.gameObject.SetActive(false);
            str = null;
        });
    }
}
