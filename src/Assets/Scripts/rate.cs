using UnityEngine;
using UnityEngine.UI;

//评价弹窗：策略在这一关要评价时(NewCelue.getRtype)进入关卡弹出
public class rate : tanchuang
{
    public Text content;
    public static bool willrate;//评价弹窗在等玩家
    static int type;

    void Start()
    {
        content.text = NewCelue.single.getRcontent(type);
    }

    public static bool isRate()
    {
        type = NewCelue.single.getRtype();
        if (type == -1)
        {
            return false;
        }
        PlayerPrefs.SetInt(ShareClass.RateLArr[ShareClass.languageNow], ShareClass.guan);//这一关不再弹
        willrate = true;
        CreatPrefabsForName("Rate");
        return true;
    }

    public void ratebtn()
    {
        PlaySound.Psound.playsound(0);
        PlayerPrefs.SetInt("rted", 1);
        ShareClass.rate();
        StasticsReporter.reportRate(type.ToString());
        backAction(transform);
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
    }

    protected override void callback()
    {
        willrate = false;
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
