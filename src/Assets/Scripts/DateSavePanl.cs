using DG.Tweening;
using Language;
using Server.Data;
using UnityEngine;
using UnityEngine.UI;
using valnoVex;

public class DateSavePanl : tanchuang
{
    public Text title;
    public Text content;
    public Text content1;

    private string[] contry = new string[7]
    {
        "English",
        "Deutsch",
        "Français",
        "Italiano",
        "Español",
        "Nederlands",
        "Dansk",
    };

    private string[] level = new string[7]
    {
        "Level {0}",
        "Ebene {0}",
        "Niveau {0}",
        "Livello {0}",
        "Nivel {0}",
        "Niveau {0}",
        "Niveau {0}"
    };

    private string[] coin = new string[7]
    {
        "Coins",
        "Münzen",
        "Monnaie",
        "Monete",
        "Monedas",
        "Munten",
        "Mønter"
    };

    static int[] data;

    void Start()
    {
        title.text = LanguageService.Instance.GetStringByKey("Data Save", "");
        init();
    }

    public static void Open(int[] arr)
    {
        data = arr;
        ShareClass.fbbtnPosition();
        StasticsReporter.reportFacebookSuccess();
        CreatPrefabsForName("DateSavePanl", 0f, true);
    }

    public void init()
    {
        string str = string.Format("{0}\n", data[7]);
        string str1 = coin[ShareClass.languageNow] + "\n";

        for (int i = 0; i < 7; i++)
        {
            if (data[i] > 1)
            {
                str1 += contry[i] + "\n";
                str += string.Format(level[i], data[i]) + "\n";
            }
        }

        content.text = str1;
        content1.text = str;

        ShareClass.zhepanlset(true);
        gameObject.SetActive(true);
        appearAction(transform, 0);
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
        StasticsReporter.reportFacebookDataChoose(2);
    }

    public void download()
    {
        PlayerPrefs.SetInt("huaciyd", 1);
        PlayerPrefs.SetInt("havedicyd", 0);
        PlayerPrefs.SetInt("hintyd", 1);
        PlayerPrefs.SetInt("mulhintLV", 1);
        PlayerPrefs.SetInt("buykeyyd4_6", -1);
        for (int i = 0; i < 7; i++)
        {
            int finished = data[i] - 1;
            int localFinished = PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]);
            if (finished != localFinished)
            {
                PlayerPrefs.SetInt(ShareClass.FinishnumArr[i], finished);
                PlayerPrefs.SetInt(ShareClass.NowlArr[i], finished);
                PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[i]);
            }
        }

        PlayerPrefs.SetInt("Totalcoin", data[7]);
        PlayerPrefs.SetInt("hsales", data[8]);

        if (data[8] > 0)
        {
            AD.ad.SetBannerViewState(false);
        }

        ShareClass.loginGx();
        scjinbi.single.addcoin(0);

        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
        StasticsReporter.reportFacebookDataChoose(0);
    }

    public void Submit()
    {
        Myfb.single.SynchronizeData("force");
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
        StasticsReporter.reportFacebookDataChoose(1);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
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
