/*
 * Offers coins for watching a rewarded video. Open caches an ad if none is ready and shows the
 * popup only when Adbtn.AboutJili() allows. FreeActor keeps the watch button disabled through any
 * remaining Adbtn.jilitime cooldown, and watchbtn starts the ad through AD.ad.jili().
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using System.Collections;
using Facebook.Unity;
using Language;
public class VideoWatch : tanchuang
{
    public Text content;
    public Button jilibtn;
    public Text Freet;
    public GameObject lizi;

    void Start()
    {
        StartCoroutine(FreeActor());
    }

    IEnumerator FreeActor()
    {
        string str = LanguageService.Instance.GetStringByKey("FreeContent3", string.Empty);
        // The FreeContent3 text is used as a format string, with chelue.freecoin filling its
        // placeholder. The result is kept in contentstr1 so it can be restored after the cooldown.
        content.text = string.Format(str, chelue.freecoin);
        string contentstr1 = content.text;
        string contentstr = contentstr1;
        // During a cooldown the jilitishi string becomes the format, and {0} is filled with the
        // mm:ss countdown each second.
        if(Adbtn.jilitime!=0)
        {
            jilibtn.interactable = false;
            contentstr = LanguageService.Instance.GetStringByKey("jilitishi", string.Empty);
        }
        //记录剩余时间
        int time = Adbtn.jilitime;
        int m = 0, s = 0;
        // For example, 75 seconds shows 01:15 and counts down. A jilitime of 0 skips the loop and
        // enables the button at once.
        while (time > 0)
        {
            m = time / 60;
            s = time % 60;
            Freet.text = string.Format("{0:00}:{1:00}", m, s);
            content.text = string.Format(contentstr, Freet.text);
            time--;
            yield return new WaitForSeconds(1f);
        }
        content.text = contentstr1;
        Freet.text = LanguageService.Instance.GetStringByKey("Get It", string.Empty);
        jilibtn.interactable = true;
    }

    //弹窗调用
    public static void Open()
    {
        if(!AD.ad.Hascash(false))
        {
            AD.ad.cache();
        }
        if (Adbtn.AboutJili())
        {
            CreatPrefabsForName("VideoWatch");
        }
    }
    public void watchbtn()
    {
        Psound.playsound(0);
        // Turns off the shared overlay before the ad starts; backAction is not called here.
        ShareClass.zhepanlset(false);
        
        AD.ad.jili();
        //爆点 广告来源页 jili_poss
        ShareClass.videoposion = 1;
        //爆点 VideoCompleted
        StasticsReporter.reportVideo(0);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    public void guan()
    {
        Psound.playsound(0);
        backAction(transform);
        lizi.SetActive(false);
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
