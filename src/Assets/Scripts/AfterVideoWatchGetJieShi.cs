/*
 * A popup opened by name through the tanchuang base. Its watch button plays a click, calls
 * ShareClass.zhepanlset(false) and opens the dictionary purchase panel. Closing plays the click
 * and hands this transform to backAction, and OnEnable registers the popup as tanchuang.nowPopup.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections.Generic;
using Language;

public class AfterVideoWatchGetJieShi : tanchuang
{
    public Text content;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    static string str;
    static List<int> Alist = null;
    public static void Open()
    {
        tanchuang.CreatPrefabsForName("AfterVideoWatchGetJieShi");
       
    }
    public void watchbtn()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.zhepanlset(false);
        DictionaryBuy.OpenDicPanel();

    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);

    }
    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(this.transform);
    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        // The base tyback runs first, then guan, so the close sound and backAction always follow
        // it.
        guan();
    }
}
