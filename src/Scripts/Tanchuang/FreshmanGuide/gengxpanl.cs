/*
 * Decides which startup popup to show and fills the update panel with its text. gxts picks the
 * static type: 1 for a local "What's NEW" note, 2 for a remote update reminder, and -1 for none.
 * If neither panel applies, it falls through to the gift panel and then the daily panel. Start
 * reads type to fill the texts, and callback passes control on to the daily panel once this panel
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class gengxpanl : tanchuang
{
    public Text title;
    public Text content;
    public Text button;
    public GameObject guanbtn;

    /// <summary>
    /// Kept static so the choice made in gxts is still known when the created panel's Start runs; 0
    /// means not yet decided.
    /// </summary>
    private static int type;
    void Start()
    {
        if (type == 1)
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("What's NEW", string.Empty);
            content.text = Language.LanguageService.Instance.GetStringByKey("WoatContent", string.Empty);
            button.text = Language.LanguageService.Instance.GetStringByKey("Got it", string.Empty);
        }
        else
        {
            int versionnum = NewCelue.single.getRemindTimes();
            string[] updateconten = NewCelue.single.getUpdateContent();
            title.text = updateconten[0];
            content.text = updateconten[1];
            button.text = updateconten[2];
            // A reminder count of exactly 100 hides the close button, and because getorUpdate and
            // guan both check that button, the panel then cannot be dismissed.
            if (versionnum ==100)
            {
                guanbtn.SetActive(false);
            }
        }
    }

    public static bool gxts()
    {
        // A stored "banben" below about 3.99, as on a fresh install where it reads 0, enters this
        // branch; storing 5.2 right after means it is not entered on any later run.
        if (4f - PlayerPrefs.GetFloat("banben") > 0.01f)
        {
            if (NewCelue.single.fbactive() || NewCelue.single.Askactive())
            {
                type = 1;
            }
            else
            {
                type = -1;
            }
        }

        PlayerPrefs.SetFloat("banben", 5.2f);
        if (type == 0)
        {
            int versionnum = NewCelue.single.getRemindTimes();
            int userversionnum = PlayerPrefs.GetInt("remindversion4_0");
            // A reminder is due only when the remote count is positive and greater than the one
            // stored under "remindversion4_0".
            if (versionnum > 0 && userversionnum < versionnum)
            {
                type = 2;
            }
        }

        if (type > 0)
        {
            CreatPrefabsForName("gengxPanl", 0f, true);
            return true;
        }
        // giftday creates its own panel when it returns true, so only one startup popup opens per
        // call.
        if (giftPanl.giftday())
        {
            return true;
        }
        if (Daily.dailytype > 1)
        {
            Daily.Open();
            return true;
        }
        return false;
    }

    public void getorUpdate()
    {
        PlaySound.Psound.playsound(0);
        if (type == 2)
        {
            ShareClass.rate();
        }

        if (guanbtn.activeSelf)
        {
            callback();
        }
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        if (guanbtn.activeSelf)
        {
            backAction(transform);
        }
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
        // giftday is evaluated again here, and when it creates the gift panel the daily panel is
        // skipped.
        if (!giftPanl.giftday() && Daily.dailytype > 1)
        {
            Daily.Open();
        }
        // Marking type -1 keeps later gxts calls in the same session from showing this panel again
        // unless the version branch sets it.
        type = -1;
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
