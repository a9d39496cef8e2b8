/*
 * Pause panel that leaves to other scenes and toggles the Sound and Music flags. Start reads both
 * PlayerPrefs values into the inherited type and musicType fields and shows the matching sprite.
 * Each toggle flips between 0 and 1, updates its sprite, saves it and plays sound 0. Home loads
 * Start2 only after the camera fade, while quit loads Guan2 at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class theme_Pause : PauseParent
{
    public SceneFadeInOut fIO;
    public Image soundIm;
    public Image musicIm;
    public Sprite[] soundspr;

    public mianbsz mianb;

    void Start()
    {
        fIO = Camera.main.GetComponent<SceneFadeInOut>();
        // A missing key reads as 0; any stored value other than 0 or 1 would index past soundspr.
        type = PlayerPrefs.GetInt("Sound");
        musicType = PlayerPrefs.GetInt("Music");
        soundIm.sprite = soundspr[type];
        musicIm.sprite = soundspr[musicType];
        mianb.sc();
    }

    public void quit()
    {
        PlaySound.Psound.playsound(0);
        PreLoading.instance.loadScene("Guan2");
    }

    public void Home()
    {
        PlaySound.Psound.playsound(0);
        fIO.startFade(delegate
        {
            PreLoading.instance.loadScene("Start2");
        });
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

   public  void music()
    {
        if (musicType == 1)
        {
            musicType = 0;
        }
        else
        {
            musicType = 1;
        }
        musicIm.sprite = soundspr[musicType];
        PlayerPrefs.SetInt("Music", musicType);
        PlaySound.Psound.playsound(0);
    }
}
