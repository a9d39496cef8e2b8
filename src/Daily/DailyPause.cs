/*
 * Runs the pause popup in daily mode. Start reads the Sound and Music PlayerPrefs values. On theme
 * 0 these show as icon visibility; otherwise they pick a sprite from soundspr. sound and music
 * flip the value, redraw the icon and write it back. quit returns to the daily scene, with a fade
 * outside theme 0. helpbtn closes the popup first, and the help popup opens only in callback,
 * after the close animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyPause : tanchuang
{
    public Image soundIm, musicIm;
    public Sprite[] soundspr;
    int type, musicType;
    int backtype;
    // Use this for initialization
    void Start()
    {
        // Unset keys read as 0. The values 0 and 1 index soundspr, so it needs two sprites.
        type = PlayerPrefs.GetInt("Sound");
        if (ShareClass.Theme == 0)
        {
            soundIm.gameObject.SetActive(type != 0);
        }
        else {
            soundIm.sprite = soundspr[type];
        }
        musicType = PlayerPrefs.GetInt("Music");
        if (ShareClass.Theme == 0)
        {
            musicIm.gameObject.SetActive(musicType != 0);
        }
        else {
            musicIm.sprite = soundspr[musicType];
        }
    }

    //创建一个预设
    public static void openbtn()
    {
        CreatPrefabsForName("DailyPause");
    }
    //退出
    public void quit()
    {
        PlaySound.Psound.playsound(0);
        if (ShareClass.Theme == 0)
        {
            PreLoading.instance.loadScene("OldDailySence");
        }
        else
        {
            SceneFadeInOut x = Camera.main.GetComponent<SceneFadeInOut>();
            x.startFade(() =>
            {
                PreLoading.instance.loadScene("DailySence");
            });
        }
    }
    public void rate()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.rate();
    }
    public void sound()
    {
        // The toggle gives 1 to 0 and anything else to 1.
        if (type == 1)
        {
            type = 0;
        }
        else
        {
            type = 1;
        }
        if (ShareClass.Theme == 0)
        {
            soundIm.gameObject.SetActive(type != 0);
        }
        else
        {
            soundIm.sprite = soundspr[type];

        }
        PlayerPrefs.SetInt("Sound", type);
        PlaySound.Psound.playsound(0);
    }
    public void music()
    {
        if (musicType == 1)
        {
            musicType = 0;
        }
        else
        {
            musicType = 1;
        }
        if (ShareClass.Theme == 0)
        {
            musicIm.gameObject.SetActive(musicType != 0);
        }
        else
        {
            musicIm.sprite = soundspr[musicType];

        }
        PlayerPrefs.SetInt("Music", musicType);
        PlaySound.Psound.playsound(0);
    }
    public void helpbtn()
    {
        // The backtype flag tells callback, which runs once the close finishes, to open the help
        // popup.
        backtype = 1;
        guan();
    }
    //关闭
    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        if (backtype == 1)
        {
            dailyHp.Open();
        }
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
