/*
 * Settings popup base class: OnEnable records the popup as current and calls init, and Opentn
 * spawns a popup prefab by name after finishing tweens on the last one. Every button plays a click
 * sound. Navigation buttons store a backtype code and start the close animation. callback then
 * hides the overlay and opens help, save, themes or language panels according to that code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingP : tanchuang {

    /// <summary>
    /// Transform of the most recently enabled popup, shared by all instances so Opentn can finish
    /// its tweens.
    /// </summary>
    static Transform tran;

    //tran <0:面板消失事件  1：面板 设置    2：面板 介绍
    protected int type;

    protected int musicType;

    int backtype;


    public Sprite[] Contryspr;

    public static void Opentn(String str)
    {

        // Ignore taps made while more than one finger is down.
        if (Input.touchCount>1)
        {
            return;
        }

        if(tran != null)
        {
            tran.DOComplete();
        }

        PlaySound.Psound.playsound(0);

        StasticsReporter.reportGamebtn("Pause");

        CreatPrefabsForName(str,0,true);
    }

    protected virtual void init()
    {
    }



    public void guan()
    {


        PlaySound.Psound.playsound(0);

        // Code 0 makes callback only hide the overlay and open nothing else.
        backtype =0;

        backAction(transform, 0);

    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);


        //type0、0,设置 1,help
        if (backtype == 1)
        {
            helpParent.Helpbtn();
        }

        if (backtype == 2)
        {
            // n is 0 when Fbislogin is false and -1 when it is true; FbSavepanl receives that
            // value.
            int n=0;

            if(Myfb.single.Fbislogin){
                n=-1;
            }


            FbSavepanl.open(n);
        }
        else if(backtype == 3)
        {
            ThemesQiehuan.open();
        }
        else if (backtype == 4)
        {
            Changelange.openbtn();
        }

    }

    public void Themebtn()
    {

        PlaySound.Psound.playsound(0);

        backAction(transform, 0);

        backtype = 3;
    }
    public void languebtn()
    {
        PlaySound.Psound.playsound(0);

        backAction(transform, 0);

        backtype = 4;
    }
    //评价
    public void rate()
    {
        PlaySound.Psound.playsound(0);

        ShareClass.rate();

        StasticsReporter.reportRate("Setting");
    }

    public void Help()
    {
        PlaySound.Psound.playsound(0);
        backtype =1;
        backAction(transform, 0);

    }

    public void FBbtn()
    {
        PlaySound.Psound.playsound(0);

        backtype= 2;

        backAction(transform, 0);
    }
    #region 设置

    public void Connect()
    {
        PlaySound.Psound.playsound(0);

        ShareClass.Email();
    }
    #endregion
    void OnEnable()
    {
        nowPopup = this;
        tran = transform;
        init();
    }
    public override void tyback()
    {
        base.tyback();

        guan();
    }
}
