/*
 * Pause menu. Start shows the sound and music on-markers from the Sound and Music preferences,
 * where 0 means off. The buttons toggle those preferences, save them and play click sound 0. quit
 * loads the Guan scene and Home loads the Start scene.
 */
using UnityEngine;

public class Pause : PauseParent {
    public GameObject soundobj;
    public GameObject musicobj;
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
	}
    public void quit()
    {
        PlaySound.Psound.playsound(0);
        PreLoading.instance.loadScene("Guan");
        
    }
    public void Home()
    {
        PlaySound.Psound.playsound(0);
        PreLoading.instance.loadScene("Start");
    }
    
    /// <summary>
    /// Any stored value other than 1 counts as off, so pressing the button from an unset preference
    /// turns sound on.
    /// </summary>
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
        PlayerPrefs.SetInt("Sound",type);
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
}
