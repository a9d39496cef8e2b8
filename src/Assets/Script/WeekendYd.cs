/*
 * Shows a one-time weekend quest guide: open spawns it only under several conditions, Start fills
 * in the weekly level target and marks it seen, and Go or back leaves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeekendYd : tanchuang
{
    public Text content;
    public static void open() {
        // Opens only when quests are on, the language index is 0, the week flag is set and the
        // guide has not been shown.
        if (!ShareClass.isQuest) {
            return;
        }
        if (ShareClass.languageNow != 0) {
            return;
        }
        if (taskInformation.instance.weekflag && !PlayerPrefs.HasKey("weekquestyd4_9"))
        {
            CreatPrefabsForName("WeekendYd",0,true);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        string str = "Complete {0} levels before Monday 8 am to win the weekend bonus!";
        int i = taskInformation.instance.getTaskWeek();
        str = string.Format(str,i);
        content.text = str;
        PlayerPrefs.SetInt("weekquestyd4_9", 1);
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public void Go() {
        PlaySound.Psound.playsound(0);
        ReadChapter.read();
        string str = ShareClass.Theme == 0 ? "Game" : "Game2";
        PreLoading.instance.loadScene(str);
    }

    public void back()
    {
        PlaySound.Psound.playsound(0);
        // backAction ends in callback, which hides the popup and calls zhepanlset with false.
        backAction(transform,0);
    }

    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }

    public override void tyback()
    {
        base.tyback();
        back();
    }

}
