using UnityEngine;
using UnityEngine.UI;
using Language;

//开始界面：这个语言的关卡全部完成的提示，每次关卡增加后完成全部再提示一次
public class finishtishi : tanchuang
{
    public Text content;

    void Start()
    {
        content.text = LanguageService.Instance.GetStringByKey("finishtishi", string.Empty);
    }

    public static bool open()
    {
        string key = "finishtishi" + ShareClass.languageNow;
        if (PlayerPrefs.GetInt(ShareClass.FINISHNUM) < ShareClass.Guannum || PlayerPrefs.GetInt(key) >= ShareClass.Guannum)
        {
            return false;
        }
        PlayerPrefs.SetInt(key, ShareClass.Guannum);
        CreatPrefabsForName("finishtishi");
        return true;
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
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
