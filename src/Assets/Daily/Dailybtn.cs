/*
 * Marks the daily-challenge button and opens the daily scene. The marker check runs at start and
 * again each time ShareClass.dailyStateEvent is raised. A marker shows only when daily play is on,
 * the player is not already in a daily game, and the click flag is missing or 0. The code here
 * only ever turns markers on, never off.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Dailybtn : MonoBehaviour
{
    public GameObject newobj;
    public GameObject dianobj;
    public static AsyncOperation async;
    void Start()
    {
        // The handler is also called right away so the marker reflects the current state without
        // waiting for the first event.
        ShareClass.dailyStateEvent += new DelSendMsg(ShareClass_dailyStateEvent);
        ShareClass_dailyStateEvent();
    }

    private void ShareClass_dailyStateEvent()
    {
        if (!ShareClass.DailyGame) return;
        if (ShareClass.isDayGame) return;
        // With no flag stored, newobj is preferred and dianobj is the fallback; a stored 0 always
        // uses dianobj.
        if (!PlayerPrefs.HasKey(ShareClass.DAILYBTNCLICK))
        {
            if (newobj != null)
            {
                newobj.SetActive(true);
            }
            else
            {
                dianobj.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt(ShareClass.DAILYBTNCLICK) == 0)
        {
            dianobj.SetActive(true);
        }
    }
    private void OnDestroy()
    {
        // A new delegate instance still unsubscribes, because delegate equality compares target
        // and method.
        ShareClass.dailyStateEvent -= new DelSendMsg(ShareClass_dailyStateEvent);
    }
    public void GotoDailyScen()
    {
        PlaySound.Psound.playsound(0);
        string s = "DailySence";
        // Theme 0 loads "OldDailySence" at once; every other theme loads "DailySence" only after
        // the camera fade finishes.
        if (ShareClass.Theme == 0)
            s = "OldDailySence";
        if (ShareClass.Theme != 0)
        {
            SceneFadeInOut f = Camera.main.GetComponent<SceneFadeInOut>();
            f.startFade(delegate ()
            {
                PreLoading.instance.loadScene(s);
            });
        }
        else
        {
            PreLoading.instance.loadScene(s);
        }     
    }
}
