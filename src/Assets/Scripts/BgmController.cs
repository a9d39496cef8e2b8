/*
 * Plays or stops the background clip from PlaySound.bgm to match the Music preference, where 1
 * means on. It re-reads the preference every frame, so a change made on another screen takes
 * effect straight away.
 */
using UnityEngine;

public class BgmController : MonoBehaviour {
    public AudioSource AS;
    int type ;
    void Start ()
    {
        AS.clip = PlaySound.bgm;
        type = PlayerPrefs.GetInt("Music");
        if (type == 1)
        {
            AS.Play();
        }
        else
        {
            AS.Stop();
        }
    }
    void Update()
    {
        if (PlayerPrefs.GetInt("Music") != type)
        {
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                type = 1;
                AS.Play();
            }
            else
            {
                type = 0;
                AS.Stop();
            }
        }
    }
}
