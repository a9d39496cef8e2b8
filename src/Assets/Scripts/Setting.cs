/*
 * Settings screen with the same sound and music toggles as the pause menu, each writing 0 or 1 to
 * its preference, plus a language flag image. The flag is taken from Contryspr at the index
 * ShareClass.languageNow, both in Start and on every ShareClass.changeEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : setsecendP{
    public GameObject soundobj;
    public GameObject musicobj;
    public Image langueIm;
	// Use this for initialization
	void Start () {
        type = PlayerPrefs.GetInt("Sound");
        if (type == 0)
        {
            soundobj.SetActive(false);
        }
        else
        {
            soundobj.SetActive(true);
        }
        musicType = PlayerPrefs.GetInt("Music");
        if (musicType == 0)
        {
            musicobj.SetActive(false);
        }
        else
        {
            musicobj.SetActive(true);
        }
        // Subscribed here and removed in OnDestroy, so a destroyed panel is not called when the
        // language changes.
        ShareClass.changeEvent += ShareClass_changeEvent;
        ShareClass_changeEvent();
	}

    void ShareClass_changeEvent()
    {
        // languageNow must be a valid index into Contryspr.
        langueIm.sprite = Contryspr[ShareClass.languageNow];
    }

    public void sound()
    {
        if (type == 1)
        {
            type = 0;
            soundobj.SetActive(false);
        }
        else
        {
            type = 1;
            soundobj.SetActive(true);
        }
        PlayerPrefs.SetInt("Sound", type);
        PlaySound.Psound.playsound(0);
    }
    public void music()
    {
        if (musicType == 1)
        {
            musicType = 0;
            musicobj.SetActive(false);
        }
        else
        {
            musicType = 1;
            musicobj.SetActive(true);
        }
        PlayerPrefs.SetInt("Music", musicType);
        PlaySound.Psound.playsound(0);
    }
    void OnDestroy()
    {
        ShareClass.changeEvent -= ShareClass_changeEvent;
    }
}
