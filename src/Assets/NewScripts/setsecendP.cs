/*
 * Sets up a settings panel on init: if NewCelue.single.fbactive() is true, fbtext gets a localized
 * label chosen by Myfb.single.Fbislogin; otherwise helpobj is shown and fbobj hidden.
 */
using Language;
using UnityEngine;
using UnityEngine.UI;

public class setsecendP : SettingP
{

    public Text fbtext;
    public GameObject fbobj;
    public GameObject helpobj;

    protected override void init()
    {
        if (NewCelue.single.fbactive())
        {
            if (Myfb.single.Fbislogin)
            {
                fbtext.text = Language.LanguageService.Instance.GetStringByKey("SaveOut", string.Empty);
            }
            else
            {
                fbtext.text = Language.LanguageService.Instance.GetStringByKey("Data Save", string.Empty);
            }
        }
        else
        {
            // On this path fbtext keeps whatever text it already had.
            helpobj.SetActive(true);
            fbobj.SetActive(false);
        }
    }
}
