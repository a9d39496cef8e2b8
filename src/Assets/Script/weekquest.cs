/*
 * Tracks weekly level progress in a panel: Start sets the target and fill from taskInformation,
 * and MoveAction, on each step reached, slides the panel down, animates the fill, then slides it
 * back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class WeekendQuest : MonoBehaviour
{
    public Text jindutext;
    private int total;
    private int stept;
    public Image jiduim;
    public Text GradeText;
    public Text content;

    private float finishy;
    private float starty;

    // Start is called before the first frame update
    void Start()
    {
        if (!ShareClass.isQuest)
        {
            gameObject.SetActive(false);
        }

        total = taskInformation.instance.getTaskWeek();
        content.text = string.Format("Complete {0} levels before Monday",total);
        // Progress moves in fifths: with a target of 20, each step is 4 levels.
        stept = total / 5;

        int now  = taskInformation.instance.getTotal(Quest.Weeklevel);

        // Integer division runs first, so the fill snaps down to a whole step: 9 of 20 gives 9 / 4
        // = 2, so 0.4.
        float fl = now / stept * 0.2f;
        jiduim.fillAmount = fl;

        finishy = transform.localPosition.y;
        starty = finishy - 420;

        {
            int i = taskInformation.instance.Gride(Quest.Weeklevel);
            GradeText.text = string.Format("Lv.{0}", i);

        }
    }

    public void MoveAction()
    {
        int now = taskInformation.instance.getTotal(Quest.Weeklevel);
        if(now == total) {
            StasticsReporter.ReportWeekendFiish();
        }
        // Runs only on an exact step below the target and only once per level number, tracked in
        // the stored key.
        if (now < total && now % stept == 0 &&ShareClass.guan > PlayerPrefs.GetInt("weekquestlevlel4_9"))
        {
            PlayerPrefs.SetInt("weekquestlevlel4_9", ShareClass.guan);
            
            jindutext.text = string.Format("{0}/{1}",now, total);
            float dis = now / stept * 0.2f;

            transform.DOLocalMoveY(starty, 0.3f).SetEase(Ease.OutCubic);

            DOTween.To(() => jiduim.fillAmount, x => jiduim.fillAmount = x, dis, 1).SetDelay(0.3f);

            transform.DOLocalMoveY(finishy, 0.3f).SetDelay(1.8f);

        }
    }
}
