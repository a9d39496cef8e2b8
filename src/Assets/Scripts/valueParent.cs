/*
 * Tile view that other code can resize and move, with subclasses supplying setValue and kuanforyd.
 * While value stays empty, a coroutine started on enable fades xingying in and out. setSize
 * rescales the shape panel, particles, frame and rect relative to vsize. ZoomPlay pulses the
 * second child and plays a particle burst.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ValueParent : buttonevent
{
    protected string value = String.Empty;

    protected RectTransform rect;

    protected float fade = 0.8f;

    public GameObject xingpanl;
    public Image xingying;
    public int Vtype;
    public ParticleSystem liziobj;
    protected float vsize;
    public bool istheme;

        public CanvasGroup cang;

		public Image kuang;


    private Transform imgTrans;
    //外部调用 修改大小
    public void setSize(float size)
    {

        // Scale ratio against the base size, e.g. size 60 with vsize 120 gives 0.5.
        float r = size / vsize;

        Vector3 V = new Vector3(r, r, 1);
        xingpanl.transform.localScale = V;
        if (!istheme)
        {
            float ytb = size / 120;
            kuang.transform.localScale = new Vector3(ytb, ytb, 1);
        }
        else
        {
            // For themes only the rect grows, e.g. 172 becomes 190 × 1.0166667 ≈ 193.2.
            size = size * 190 / 172 * 1.0166667f;
        }
        liziobj.transform.localScale = new Vector3(r, r, r);
        rect.sizeDelta = new Vector2(size, size);
        kuanforyd(0);
    }
        public virtual void kuanforyd(int n){ 	
        }

    //外部调用 修改位置
    public void setPosition(Vector2 vec)
    {
        rect.anchoredPosition = vec;
    }


    //个GameObject的Numi的modleValue是不是接受传进来的
    public virtual void setValue(String str, int type)
    {

    }


    //修改形状
    public void setxing()
    {
        xingpanl.SetActive(true);
    }


    void OnEnable()
    {
        // The tile needs at least two children, or GetChild(1) throws.
        imgTrans = transform.GetChild(1).transform;
        StartCoroutine(xingAtc());
    }


    //牌面的心型闪烁
    IEnumerator xingAtc()
    {
        // The loop checks value every two seconds and stops once it is non-empty.
        while (value == String.Empty)
        {
            xingying.DOFade(0, 1);
            yield return new WaitForSeconds(1);
            xingying.DOFade(fade, 1);
            yield return new WaitForSeconds(1);
        }
    }


    public void lizi()
    {
        liziobj.Play();
    }

    public void ZoomPlay()
    {
        imgTrans.DOScale(1.1f, 0.3f).OnComplete(delegate ()
        {
            liziobj.Play();

            // Overshoots to 1.1, drops to 0.74, then settles at 0.92.
            imgTrans.DOScale(0.74f, 0.15f).OnComplete(delegate ()
            {
                imgTrans.DOScale(0.92f, 0.15f).OnComplete(delegate ()
                {
                });
            });
        });
    }

}
