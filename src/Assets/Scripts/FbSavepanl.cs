using DG.Tweening;
using Language;
using Server.Data;
using UnityEngine;
using UnityEngine.UI;

public class FbSavepanl : tanchuang
{
    public Text title;
    public Text savebtnText;
    public Text SaveContent;
    public GameObject saveobj;
    public GameObject sinOutobj;
    static int type;

    public int newPy;

    private int backtype;

    void Start()
    {
        popPanl();
    }

    public static void open(int t)
    {
        type = t;
        CreatPrefabsForName("FbSavepanl", 0f, true);
    }

    void popPanl()
    {
        backtype = 0;
        if (type == -1)
        {
            sinOutobj.SetActive(true);
            saveobj.SetActive(false);
            string text = LanguageService.Instance.GetStringByKey("SaveOut", "");
            title.text = text.ToUpper();
        }
        else
        {
            sinOutobj.SetActive(false);
            saveobj.SetActive(true);
            string text = LanguageService.Instance.GetStringByKey("Data Save", "");
            string signText = ShareClass.languageNow != 0 ? text : "Sign in";
            if (type == 0)
            {
                title.text = text.ToUpper();
                SaveContent.text = LanguageService.Instance.GetStringByKey("SaveContent", "");
                savebtnText.text = signText;
            }
            else if (type == 1)
            {
                title.text = signText.ToUpper();
                SaveContent.text = LanguageService.Instance.GetStringByKey("SaveSuccess", "");
                savebtnText.text = LanguageService.Instance.GetStringByKey("OK", "");
                StasticsReporter.reportFacebookSuccess();
            }
            else
            {
                title.text = LanguageService.Instance.GetStringByKey("Fail", "").ToUpper();
                SaveContent.text = LanguageService.Instance.GetStringByKey("FailContent", "");
                savebtnText.text = LanguageService.Instance.GetStringByKey("Connect", "");
            }
        }

        ShareClass.zhepanlset(true);
        gameObject.SetActive(true);
        appearAction(transform, 0);
        if (type == 1)
        {
            ShareClass.fbbtnPosition();
        }
    }


    public void Savebtn()
    {
        if (type != 1)
        {
            backtype = 1;
        }

        guan();
    }

    public void quitFb()
    {
        backtype = 2;
        Myfb.single.Logout();
        guan();
    }

    public void guanbtn()
    {
        backtype = 0;
        guan();
    }

    void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
        if (backtype == 1)
        {
            Myfb.single.Login();
        }
        else if (backtype == 2)
        {
            ShareClass.fbbtnPosition();
        }
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
