/*
 * Offers a word's meanings in exchange for a rewarded video. The static str and Alist carry the
 * word and list from Open to the instance. Open must set them before creating the prefab, because
 * Start formats str into the message.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using Facebook.Unity;
using System.Collections.Generic;

public class VideoWatchGetJieShi : tanchuang
{
    public Text content;

    private static string str;

    private static List<int> Alist;

    void Start()
    {
        content.text = string.Format("Look up the meanings of \"{0}\" for free by watching videos!", str);
    }

    // Update is called once per frame
    void Update()
    {

    }

    //弹窗调用
    public static void Open(string s,List<int> l)
    {
        // In the editor the popup always opens. On a device with no cached ad, Open starts caching
        // and shows nothing.
        if (UnityEngine.Application.isEditor)
        {
            str = s;
            Alist = l;
            CreatPrefabsForName("VideoWatchGetJieShi");
        }
        else if (!AD.ad.Hascash(false))
        {
            AD.ad.cache();
        }
        else
        {
            str = s;
            Alist = l;
            CreatPrefabsForName("VideoWatchGetJieShi");
        }
    }

    public void watchbtn()
    {
        // The editor grants the entry at once through DictionaryBuy.FreeBuy and opens
        // AfterVideoWatchGetJieShi without any ad.
        if (UnityEngine.Application.isEditor)
        {
            Psound.playsound(0);
            ShareClass.zhepanlset(false);

            DictionaryBuy.FreeBuy();
            AfterVideoWatchGetJieShi.Open();
        }
        else
        {
            Psound.playsound(0);
            ShareClass.zhepanlset(false);

            // The word, the list and the jiliRewardIsJieshi flag are stored on ShareClass before
            // AD.ad.jili() starts the video.
            ShareClass.jiliRewardIsJieshi = true;
            ShareClass.needJieShiWord = str;
            ShareClass.needJieShiWordAlist = Alist;

            AD.ad.jili();

            //爆点 广告来源页 jili_poss
            ShareClass.videoposion = 1;
            //爆点 VideoCompleted
            StasticsReporter.reportVideo(0);
        }
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    //关闭按钮
    public void guan()
    {
        Psound.playsound(0);
        backAction(transform);
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
