/*
 * Shows a theme picker popup that highlights the current theme's frame and lets the player select
 * another. open chooses between two prefabs using the stored "lbanben" float. Closing applies the
 * choice: guan and Theme_guan both store it in ShareClass.Theme and the "Themetype" pref, then
 * either fade to a new scene or close. In Theme_guan a nonzero change is applied in place through
 * Theme_change; tyback routes to one of the two closers according to isTheme.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using System;
using Language;

public class ThemesQiehuan : tanchuang
{
    public Button closeBtn;
    private int type;
    public GameObject[] kuang;

    public bool isTheme;

    public Image[] zhti;

    SceneFadeInOut fIO;

    static Action aht;

    // Use this for initialization
    void Start()
    {
        fIO = Camera.main.GetComponent<SceneFadeInOut>();
        type = ShareClass.Theme;
        // kuang is indexed by theme number, so it needs at least as many frames as there are theme
        // values.
        kuang[type].SetActive(true);
        for (int i = 0; i < zhti.Length; i++)
        {
            string adress = "zhutiqiehuan-" + i + "-" + ShareClass.languageNow;
            zhti[i].sprite = MySprite.GetLanguesprite(adress);
        }
    }

    public static void open()
    {
        // The second prefab is used only when the key exists and its value is at least 5.2.
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") >= 5.2f)
        {
            CreatPrefabsForName("ThemeQiehuanBetween2");
        }
        else
        {
            CreatPrefabsForName("ThemeQiehuan");
        }
    }

    //选择主题
    public void slect(int _type)
    {
        Psound.playsound(0);
        if (type != _type)
        {
            kuang[type].SetActive(false);
            kuang[_type].SetActive(true);
            type = _type;
        }
    }


    //关闭按钮
    public void guan()
    {
        Psound.playsound(0);
        // Compares against theme 0 rather than the current theme: any nonzero choice fades to
        // "Game2", and the theme is saved inside the fade callback.
        if (type != 0)
        {
            closeBtn.interactable = false;
            fIO.startFade(() =>
            {
                PreLoading.instance.loadScene("Game2");
                ShareClass.Theme = type;
                PlayerPrefs.SetInt("Themetype", type);
            });
        }
        else
        {
            backAction(transform);
        }
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    //关闭按钮
    public void Theme_guan()
    {
        Psound.playsound(0);
        if (type != ShareClass.Theme)
        {
            ShareClass.Theme = type;
            PlayerPrefs.SetInt("Themetype", type);
            // Theme 0 needs a full reload of "Game"; other themes are switched in place and only
            // the overlay is hidden.
            if (type == 0)
            {
                closeBtn.interactable = false;
                ShareClass.usefadeShowWhenChangeTheme = true;
                fIO.startFade(() =>
                {
                    PreLoading.instance.loadScene("Game");
                });
            }
            else
            {
                if (Theme_change.single) Theme_change.single.changeTheme(type);
                ShareClass.zhepanlset(false);
            }
        }
        else
        {
            backAction(transform);
        }
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        if(isTheme)
        {
            Theme_guan();
        }
        else
        {
            guan();
        }
    }
}
