/*
 * Settings panel that shows and toggles the Sound and Music PlayerPrefs flags the same way the
 * pause panel does, and shows the flag sprite for the current language.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_Setting : setsecendP
{
    public Image soundIm;
    public Image MusicIm;
    public Sprite[] soundspr;
    public Image langueIm;  

    void Start()
    {
        type = PlayerPrefs.GetInt("Sound");
        musicType = PlayerPrefs.GetInt("Music");
        soundIm.sprite = soundspr[type];
        MusicIm.sprite = soundspr[musicType];
        // The handler is also called once here so the flag is right on open; OnDestroy
        // unsubscribes so the static event does not call a destroyed panel.
        ShareClass.changeEvent += ShareClass_changeEvent;
        ShareClass_changeEvent();
    }

    private void ShareClass_changeEvent()
    {
        // Contryspr is indexed directly by the language number.
        langueIm.sprite = Contryspr[ShareClass.languageNow];
    }

    public void sound()
    {
        if (type == 1)
        {
            type = 0;
        }
        else
        {
            type = 1;
        }
        soundIm.sprite = soundspr[type];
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
        MusicIm.sprite = soundspr[musicType];
        PlayerPrefs.SetInt("Music", musicType);
        PlaySound.Psound.playsound(0);
    }

    void OnDestroy()
    {
        ShareClass.changeEvent -= ShareClass_changeEvent;
    }
}
