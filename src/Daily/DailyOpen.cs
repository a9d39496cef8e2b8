/*
 * Shows the daily challenge popup. Go loads the old daily scene directly on theme 0, or fades the
 * camera first and loads the new daily scene. Closing by button or back runs backAction, and then
 * callback hides the shared overlay and calls DailychallengeYd.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class DailyOpen : tanchuang
{
    public void guanbtn()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
    }
    public void Gobtn()
    {
        PlaySound.Psound.playsound(0);

        if (ShareClass.Theme == 0)
        {
            PreLoading.instance.loadScene("OldDailySence");
        }
        else
        {
            SceneFadeInOut x = Camera.main.GetComponent<SceneFadeInOut>();
            x.startFade(() =>
            {
                PreLoading.instance.loadScene("DailySence");
            });
        }
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        PreLoading.instance.DailychallengeYd();
    }
    private void OnEnable()
    {
        // Registering as nowPopup lets the Escape handler route back presses to tyback.
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guanbtn();
    }
    public static void Open()
    {
        CreatPrefabsForName("dailyOpen");
    }
}
