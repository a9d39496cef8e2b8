/*
 * Builds and runs the quest list popup. Open spawns the "TaskPanl" prefab, and Start lifts
 * ShareClass.zhepanl to the top of its parent while remembering its old position. init then
 * creates a questitem row for each quest slot that passes its checks, lays the rows out by sibling
 * order and slides them in from the left. Closing through back or tyback restores zhepanl and
 * refreshes taskInformation, but only while no questitem reward animation or guide holds getCoin
 * above zero.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Taskcontrol : tanchuang
{
    public static string scenestr;
    public Transform Grid;

    /// <summary>
    /// Sibling index of ShareClass.zhepanl before Start moved it last; back restores it.
    /// </summary>
    int Index;
    /// <summary>
    /// Counter shared with questitem: each running reward animation or reward guide adds one and
    /// removes it when done, and closing is refused while it is not zero.
    /// </summary>
    public static int getCoin = 0;

    private int ynormal = 280;

    //用于记录 创建的item
    List<Transform> tranl = new List<Transform>();

    /// <summary>
    /// Row sprites for quests 1 to 6, read as questarr[n-1] in Creat; quest 0 gets none.
    /// </summary>
    public Sprite[] questarr;

    public static void Open()
    {
        CreatPrefabsForName("TaskPanl",0);
    }

    // Start is called before the first frame update
    void Start()
    {
        Index = ShareClass.zhepanl.transform.GetSiblingIndex();
        ShareClass.zhepanl.transform.SetAsLastSibling();
        taskInformation.instance.NewQuestflag = 0;
        init();
        PlayerPrefs.SetInt("questyd4_9", 1);
        if (taskInformation.instance.weekflag)
        {
            PlayerPrefs.SetInt("weekquestyd4_9", 1);
        }
    }

    void init()
    {
        for (int i = 0; i < 7; i++)
        {
            Transform trans = Creat(i);
            if (null != trans)
            {
                tranl.Add(trans);
            }
        }
        AdjustPosition();

        float x = tranl[0].localPosition.x;

        // Every row starts one canvas width left of the first row's resting x.
        float outx = x - GameMatch.canvasSize.x;
        VerticalLayoutGroup grop = Grid.GetComponent<VerticalLayoutGroup>();
        for (int i = 0; i < tranl.Count; i++)
        {
            // Copy of i for the closure, since the lambda runs after the loop has finished.
            int j = i;
            // From(false) animates from the absolute x outx back to the row's current x. Delays
            // step by 0.05 s with equal durations, so the last row finishes last, and only then is
            // the layout group switched on, leaving the slides undisturbed.
            tranl[i].DOLocalMoveX(outx, 0.6f).From(false).SetDelay(i * 0.05f).OnComplete(()=> {
                if (j == tranl.Count - 1) {
                    grop.enabled = true;
                }
            }).SetEase(Ease.OutBack);
        }
    }

    //生成活动界面
    Transform Creat(int i)
    {
        // Slots 4, 5 and 6 appear only when their extra condition holds, and any slot whose
        // GetTaskNum is -1 is skipped, so the list can hold fewer than seven rows.
        if ( i == 5 && !letterAppear()) {
            return null;
        }
        if (i == 6 && !ShareClass.DailyGame) {
            return null;
        }
        if (i == 4 && !NewCelue.single.frogQuest()) { return null; }
        Quest q = (Quest)i;

        int target = taskInformation.instance.GetTaskNum(q);

        if (target == -1)
        {
            return null;
        }

        string str = "";

        if (i != 0)
        {
            str = "qustitem";
        }
        else
        {
            str = "Weekqustitem";
        }

        Transform trMode = PreLoading.instance.gettranForname(str);

        Transform tr = Instantiate(trMode, Grid);
        tr.localScale = Vector2.one;

        questitem item = tr.GetComponent<questitem>();

        int n = (int)q;
        if (n==0) {
            item.init(q);
        } else {
            item.init(q, questarr[n-1]);
        }

        return tr;

    }

    private bool letterAppear() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so only an explicitly stored -1 shows
        // the letter quest.
        if (PlayerPrefs.GetInt("buykeyyd4_6") == -1) {
            return true;
        }
        return false;
    }

    //调整下 任务节点的位置
    void AdjustPosition()
    {
        // Rows are re-sorted by sibling index, which questitem.setIndex may already have changed
        // for completed quests. This assumes the rows are Grid's only children, so their indices
        // run from 0 to Count-1.
        Transform[] tps = new Transform[tranl.Count];

        //第一步，找到Index
        for (int i = 0; i < tranl.Count; i++)
        {
            int index = tranl[i].GetSiblingIndex();
            tps[index] = tranl[i];

            RectTransform rtm = tranl[i] as RectTransform;

            float y = ComuteY(index);

            rtm.anchoredPosition = new Vector2(0, y);

        }
        tranl = new List<Transform>(tps);

    }

    //求出 新物体的位置
    float ComuteY(int i)
    {
        // Example with Theme 0 and the weekly row present: i=0 gives -205, and i=1 gives
        // -390-0.5*280-30 = -560. With another theme, i=0 gives -140-20 = -160.
        float y = 0;

        if (ShareClass.Theme == 0)
        {
            if(taskInformation.instance.GetTaskNum(Quest.Weeklevel) != -1)
            {
                if (i == 0)
                {
                    y = 0 - 205;
                }
                else
                {
                    y = 0 - 390 - (i - 0.5f) * ynormal;
                }

            }
            else
            {
                y = 0 - (0.5f +i) * ynormal - 20;
                
            }
        }
        else
        {
            y = 0 - (0.5f + i) * ynormal;
        }

        if (ShareClass.Theme == 0)
        {
            y = y - i * 30;
        }
        else
        {
            y = y - 20;
        }

        return y;
    }

    private void OnEnable()
    {
        nowPopup = this;
    }
    public void back()
    {
        PlaySound.Psound.playsound(0);
        // While a reward animation or guide is running, this plays the sound but keeps the popup's
        // cleanup undone.
        if(getCoin ==0){
            ShareClass.zhepanlset(false);
            ShareClass.zhepanl.transform.SetSiblingIndex(Index);
            taskInformation.instance.btnRefresh();
        }
    }

    public override void tyback() {
        if (getCoin == 0) {
            base.tyback();
            back();
        }
    }
}
