/*
 * Drives one row of the quest list. init caches its components, moves a finished row up the
 * sibling order, sets the title and sprite, and fills in progress, coin and description text from
 * taskInformation. The private enable setter switches the button's interactable state and its
 * pulsing scale tween. GetCoin pays out coins, asks taskInformation for the next goal, and either
 * refills the row or collapses it. The first time any finished quest appears, yd shows a one-time
 * reward guide. Both that guide and the payout hold Taskcontrol.getCoin above zero until they end,
 * which keeps the popup open.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class questitem : MonoBehaviour
{
    public Text contentText;
    public Text coinText;
    public Image jindu;
    public Text jinduText;

    private Quest q;

    private string contentstr;
    private Button button;
    private Transform jinbi;

    private int coin;

    private CanvasGroup Grop;

    private bool _enable;

    private Text title;

    public Image GridIm;
    public Text GridText;

    public Sprite[] jinduspr;

    public GameObject saoguang;

    private int index;

    private RewardYd ryd;

    private VerticalLayoutGroup groud;

    /// <summary>
    /// Description formats indexed by (int)q, quests 0 to 6. Entry 4 is static and is rewritten by
    /// initTitle, so the last row set up decides its text for every row.
    /// </summary>
    private static string[] questarr = { "Complete {0} levels before Monday", "Reach Level {0}", "Collect {0} Leaves",
    "Spent {0} Coins", "Catch {0} frogs", "Use {0} Letter-Frequency Hints","Clear {0} Daily Challenge"};

    /// <summary>
    /// Titles indexed by (int)q-1, so quest 1 uses the first entry; the weekly quest 0 has none.
    /// </summary>
    private static string[] titlearr = { "Word Expert","Diligent Gardener","Big Spender","Frog Catcher","Item Specialist" , "CrossWord Master",};

    private questbutton btn;

    // Start is called before the first frame update
    void Start()
    {
        // init normally runs right after Instantiate, before Start, and has already set btn.
        btn = transform.GetComponent<questbutton>();
    }

    private bool enable
    {
        set
        {
            // _enable starts false, so an initial set to false returns here and leaves
            // button.interactable untouched.
            if (_enable == value)
            {
                return;
            }

            _enable = value;
            button.interactable = value;
            if (value)
            {
                // While btn is disabled during GetCoin, no pulse starts here; GetCoin restarts it
                // itself when its animation ends.
                if (btn.enabled)
                {
                    btnaction();
                }

            }else
            {

                // Killing the tween fires the OnKill in btnaction, which resets the scale to one.
                button.transform.DOKill();
            }


        }
    }

    private void btnaction() {
        // SetLoops(-1, Yoyo) pulses between the current scale and 1.02 every 0.5 s until killed.
        button.transform.DOScale(1.02f, 0.5f).SetLoops(-1, LoopType.Yoyo).OnKill(() => {
            button.transform.localScale = Vector3.one;
        });
    }

    public void init(Quest quest, Sprite gspr=null)
    {
        q = quest;
        button = transform.GetComponent<Button>();
        btn = transform.GetComponent<questbutton>();
        jinbi = transform.Find("jinbi");
        Grop = transform.GetComponent<CanvasGroup>();
        // setIndex must run before initValue, because yd later records the sibling index this may
        // set.
        setIndex();
        if(q != Quest.Weeklevel)
        {
            initTitle(gspr);
         
        }else
        {
            // Under other themes the weekly row leaves title null, and SetThemeValue only touches
            // title when Theme is 0.
            if (ShareClass.Theme == 0)
            {
                title = transform.Find("title").GetComponent<Text>();
            }
        }
        initValue();
    }

    public void initTitle(Sprite gspr) {
        title = transform.Find("title").GetComponent<Text>();
        GridIm.sprite = gspr;
        int id =(int)q-1;
        if (id == 3)
        {
            if (ShareClass.Theme == 0)
            {
                title.text = "UFO Catcher";
                questarr[4] = "Catch {0} UFO";
            }
            else
            {
                title.text = titlearr[id];
                questarr[4] = "Catch {0} frogs";
            }
        }
        else
        {
            title.text = titlearr[id];
        }

    }

    private void setIndex()
    {
        if (q == Quest.Weeklevel)
        {
            return;
        }

        int target = taskInformation.instance.GetTaskNum(q);
        int total = taskInformation.instance.getTotal(q);

        // index stays 0 unless weekflag is set, in which case finished rows go to position 1.
        if (taskInformation.instance.weekflag)
        {
            index = 1;
        }

        if (total >= target)
        {
            transform.SetSiblingIndex(index);
        }
    }

    private void initValue()
    {
        int target = taskInformation.instance.GetTaskNum(q);
        int total = taskInformation.instance.getTotal(q);
        coin = taskInformation.instance.Getcoin(q);

        if (total >= target)
        {
            enable = true;
            // Overshoot is clamped in the text, so 12 of 10 shows "10/10". An unfinished 3 of 10
            // shows "3/10" with a fill of 0.3.
            jinduText.text = string.Format("{0}/{1}",target, target);
            this.jindu.fillAmount = 1;
            // After 2 s, yd may show the one-time reward guide for this finished row.
            Invoke("yd",2);
            SetThemeValue(true);
        }
        else
        {
            enable = false;
            jinduText.text = string.Format("{0}/{1}", total, target);
            this.jindu.fillAmount = (float)total / target;
            SetThemeValue(false);
        }

        if (ShareClass.Theme == 0)
        {
            coinText.text = string.Format("x {0}",coin);
        }
        else
        {
            coinText.text = coin.ToString();
        }
        contentText.text = string.Format(questarr[ (int)q],target) ;
        GridText.text = string.Format("LV.{0}",taskInformation.instance.Gride(q));
    }

    private void SetThemeValue(bool success)
    {
        int index = (int)q;

        if (success)
        {
            if (ShareClass.Theme != 0)
            {
                jindu.sprite = jinduspr[1];
                // Only the weekly row (index 0) has a "Rewards" text child recoloured here.
                if (index == 0)
                {
                    Text
                    txt = transform.Find("Rewards").GetComponent<Text>();
                    txt.color = new Color(179.0f/255, 118.0f/255, 35.0f/255, 1);
                }
            }
            else
            {
                title.color = Color.white;
                contentText.color = Color.white;
                coinText.color = Color.white;
            }

        }else
        {
            if (ShareClass.Theme != 0)
            {
                if (index != 0)
                {
                    jindu.sprite = jinduspr[0];
                }
            }
            else
            {
                if (index != 0)
                {
                    title.color = new Color(181.0f/255, 221.0f/255, 242.0f/255, 1);
                }

                contentText.color = new Color(134.0f/255, 164.0f/255, 191.0f/255, 1);
                coinText.color = new Color(184.0f/255, 208.0f/255, 230.0f/255, 1);
            }
        }
    }

    void yd()
    {
        // The key persists in PlayerPrefs, so the guide appears once in total, for the first
        // finished row whose yd runs.
        if (!PlayerPrefs.HasKey("questrewardyd4_9"))
        {
            PlayerPrefs.SetInt("questrewardyd4_9", 1);

            index = transform.GetSiblingIndex();
            groud = transform.parent.GetComponent<VerticalLayoutGroup>();
            // The layout group is turned off so it cannot reposition this row while the guide
            // points at its button.
            groud.enabled = false;
            Transform trans = Resources.Load<Transform>("Prefabs/RewardYd");
            Transform parTran = GameObject.Find("Canvas").transform;
            Transform trm = Instantiate(trans, parTran);
            trm.localScale = Vector3.one;
            trm.localPosition = Vector3.zero;
            ryd = trm.GetComponent<RewardYd>();
            ryd.init(this.transform,button.transform,false);

            // Held until ydaction lowers it, so the popup cannot close mid-guide.
            Taskcontrol.getCoin++;
        }

    }

    void ydaction()
    {
        // The key is written again, which covers a row whose yd never ran.
        PlayerPrefs.SetInt("questrewardyd4_9", 1);
        if(null != ryd)
        {
            ryd.button();
            ryd = null;
            groud.enabled = true;
            transform.SetSiblingIndex(index);
            Taskcontrol.getCoin--;
        }
    }

    public void GetCoin()
    {

        btn.enabled = false;
        // Held for the whole 2.1 s shrink and lowered in its OnComplete.
        Taskcontrol.getCoin++;

        PlaySound.Psound.playsound(0);
        ydaction();
        enable = false;
        scjinbi.single.addcoin(coin, jinbi, 0);

        StasticsReporter.ReportQuestGet(q);
        Grop.DOFade(0, 0.5f).SetDelay(1.6f);

        // ReFresh returns -1 when no next goal follows, and the row is then removed instead of
        // refilled.
        int nextnum = taskInformation.instance.ReFresh(q);

        transform.DOScale(0, 0.5f).SetDelay(1.6f).OnComplete(()=> {

            if(nextnum != -1)
            {
                // initValue runs while btn is disabled, so its enable setter does not start the
                // pulse; it is restarted below once btn is enabled again.
                initValue();
                transform.DOScale(1, 0.5f).OnStart(() => {
                    Grop.alpha = 1;
                    transform.localScale = new Vector3(0.7f, 0.7f, 1);
                }).SetDelay(0.1f).SetEase(Ease.OutBack).OnComplete(() => {
                    btn.enabled = true;
                    saoguang.SetActive(true);
                    Invoke("hideSaoGuang", 2);
                    if (_enable) {
                        btnaction();
                    }
                    
                });
            }
            else
            {
                var rect = transform as RectTransform;
                Vector2 size = rect.sizeDelta;
                // Tweens a local copy of sizeDelta.y down to 0 and writes it back on each update,
                // shrinking the row's height.
                DOTween.To(()=> size.y, x=>size.y = x, 0, 0.3f).SetEase(Ease.OutBack).OnUpdate(()=> {

                    rect.sizeDelta = size;

                });
            }

            Taskcontrol.getCoin--;

        });

    }

    void hideSaoGuang() {
        saoguang.SetActive(false);
    }
}
