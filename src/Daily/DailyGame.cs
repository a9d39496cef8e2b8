/*
 * Runs one daily puzzle inside the GameScene flow and turns itself off outside a day game. Start
 * works out the puzzle index guan from the stored day level and the solved count, then initGame
 * builds the board, lays out letter keys and restores saved progress. jiluJINdu saves progress as
 * a string and initvf replays it on the next load. success advances the solved count. A key
 * purchase counts only for the guan it was bought on.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DailyGame : GameScene
{
    public GameObject dailyIm;
    int level;
    int[] guanarr = new int[] { 0, 100, 200 };
    public GameObject zheimobj;
    public Sprite buykeySpr;
    public Sprite buyKeylockSpr;
    public Sprite LFdeng;
    public CanvasGroup buykeyCanv;
    public Text LetterFrequencyCoinText;


    int guan;
    int solved;
    int dayLevel;
    Kthemes[] KthemesArray;
    protected override void wakeinit()
    {
        if (!ShareClass.isDayGame)
        {
            // Disabling the component stops Start from running, so nothing else in the class is
            // set up.
            enabled = false;
            return;
        }
        if (dailyIm != null) {
            dailyIm.SetActive(true);
        }
        GameScene.single = this;
        if (!PlayerPrefs.HasKey(ShareClass.DAILYHELP))
        {
            dailyHp.Open();
        }
        PreLoading.instance.ScenePreAdd("DailyPause");
        PreLoading.instance.ScenePreAdd("dailyfinish");

    }
    void Start()
    {
        if (ShareClass.Theme != 0)
        {
            SceneFadeInOut f = Camera.main.GetComponent<SceneFadeInOut>();
            f.startShow(delegate ()
            {

            });
            MySprite.initScenSprite("key");
        }
        // Worked example: a stored level of 237 gives dayLevel 37, and with solved 1, initguanword
        // picks guan 137 and shows "Daily 2/3".
        dayLevel = PlayerPrefs.GetInt(ShareClass.DAILYLEVEL) % 100;
        DayBean day = DailySave.GetDayNow();
        solved = day.xing;
        PlayerPrefs.SetInt(ShareClass.DAILYDATELEVEL, solved);
        testEvent.Gaevent(string.Format("daily num:{0}",solved));
        initGame();
        if (ShareClass.Theme != 0)
        {
            Image zeim = zheimobj.GetComponent<Image>();
            zeim.sprite = buykeySpr;
            zeim.color = new Color(1f,1f,1f,0.35f);
            // A stored 0 switches to the locked look. The sprite becomes opaque, the coin label's
            // parent is hidden and the buy button shows LFdeng even when disabled. spriteState is
            // a struct, so it is copied, changed and assigned back.
            if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0)
            {
                zeim.sprite = buyKeylockSpr;
                zeim.color = new Color(1f, 1f, 1f, 1f);
                LetterFrequencyCoinText.transform.parent.gameObject.SetActive(false);
                Image img = buykeyobj.GetComponent<Image>();
                img.sprite = LFdeng;
                var spriteState = buykeyobj.GetComponent<Button>().spriteState;
                spriteState.disabledSprite = LFdeng;
                buykeyobj.GetComponent<Button>().spriteState = spriteState;
            }
        }
    }
    protected override void initGame()
    {
        base.initGame();
        // initguanword must run before keyReady, which reads guan. GameReay restores progress only
        // after the board exists.
        initguanword();
        bool isMark = ShareClass.Theme == 0;
        // Theme 0 lays keys on a radius of 280 and slides the panel up from -1460 with From();
        // other themes use 260.
        int R = isMark ? 280 : 260;
        keyReady(R);
        if (isMark)
        {
            vkarry.keyPanl.DOLocalMoveY(-1460, 0.8f).From().SetEase(Ease.OutBack);
            (Mulhint.single.hintpg.GetComponent<hintScal>()).size = Vsize;
        }
        else
        {
            themeHint.size = Vsize;
        }
        GameReay();
        initkeySyNum();
    }

    protected void initguanword()
    {
        guan = dayLevel + solved * 100;
        string s;
        if (ShareClass.Theme == 0)
            s = string.Format("Daily Challenge {0}/3", solved + 1);
        else
            s = string.Format("Daily {0}/3", solved + 1);
        title.text = s;
        Vsize = Generalfunction.instance.CrossValue(out valuearr, out vstr, guan);
        wordLength.Clear();
        for (int i = 0; i < vstr.Length; i++)
        {
            wordLength.Add(vstr[i].Length);
        }
    }

    protected override void valueArrf()
    {
        int n = vstr.Length;
        bool complete = true;
        for (int i = 0; i < n; i++)
        {
            if (vstrF.Contains(vstr[i])) continue;
            // A word counts as complete only when none of its cells has Vtype 0. Each word is
            // added to vstrF at most once, and its setValue coroutine starts then.
            int v = valuearr[i].Length;
            complete = true;
            for (int j = 0; j < v; j++)
            {
                if (valuearr[i][j].Vtype == 0)
                {
                    complete = false;
                    break;
                }
            }
            if (complete)
            {
                vstrF.Add(vstr[i]);
                StartCoroutine(setValue(i, false));
            }
        }
    }

    protected void keyReady(int R)
    {
        string testKat;
        // Each character of the level's key string becomes one key, placed at the matching slot
        // from InitPosition.
        testKat = ReadPuzzle.GetdailyLevel(guan).words;
        testkey = testKat;
        ReadPuzzle.readDailybonus(testKat);
        ep.init();
        int len = testKat.Length;
        Generalfunction.instance.InitPosition(len,R);
        KeyParent.keynum = len;
        for (int i = 0; i < len; i++)
        {
            KeyParent k = vkarry.Getkbtn();
            k.rectposition = Generalfunction.instance.position[i];
            k.tvalue = testKat[i].ToString();
            k.keyNumSet(false);
            keylist.Add(k);
        }
    }

    protected void GameReay()
    {
        HintshakeP.clear();
        sucflag = false;
        AD.ad.cache();
        initvf();
        hintPosition = new point(0, 0);
    }
    private void initvf()
    {
        vfnum = 0;
        vstrF.Clear();
        // Replays the string that jiluJINdu wrote, if any, through finishw.
        if (PlayerPrefs.HasKey(ShareClass.DAILYFINISHW))
        {
            string s = PlayerPrefs.GetString(ShareClass.DAILYFINISHW);
            finishw(s);
        }
    }

    protected override void success(bool skip = false)
    {
        if (!skip)
        {
            AD.ad.guangao();
            StartCoroutine(jianc());
        }
        // solved is saved to DAILYDATELEVEL, while Start reads its starting count from DailySave.
        DailyControl.getxingnum++;
        PlayerPrefs.DeleteKey(ShareClass.EWKEY);
        solved++;
        PlayerPrefs.SetInt(ShareClass.DAILYDATELEVEL, solved);
    }

    protected override void ADfinish()
    {
        dailyfinish.Open();
    }

    public override void jiluJINdu()
    {
        string s=string.Empty;
        if (sucflag)
        {
            // A finished puzzle clears its saved progress instead of writing it.
            PlayerPrefs.DeleteKey(ShareClass.DAILYFINISHW);
            return;
        }
        if (vstrF.Count > 0)
        {
            // Format is the found words, then ';', then one entry per word. Found words get an
            // empty entry; other words are written with each Vtype 0 cell as '0'. Example: vstr
            // ["CAT","DOG"], CAT found, DOG's middle cell at 0 gives "CAT;,D0G,".
            s = string.Join(",", vstrF.ToArray());
        }
        s += ";";
        // With no board, the earlier saved value stays untouched.
        if (valuearr == null) return;
        for (int i = 0; i < valuearr.Length; i++)
        {
            if (vstrF.Contains(vstr[i]))
            {
                s += ",";
                continue;
            }
            char[] chars = vstr[i].ToCharArray();
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                if (valuearr[i][j].Vtype == 0)
                {
                    chars[j] = '0';
                }
            }
            s += string.Join("", chars) + ",";
        }

        PlayerPrefs.SetString(ShareClass.DAILYFINISHW, s);
    }
    protected override void hintreport(int i, int j, int length)
    {
        // Counts hints used overall; the cell arguments are ignored.
        int n = PlayerPrefs.GetInt(ShareClass.DAILYHINT);
        PlayerPrefs.SetInt(ShareClass.DAILYHINT,n+1);
    }

    public override void nextbtn()
    {
        // Only reports an analytics event for each word that is empty or fails testcanf, numbered
        // guan+1; nothing else happens.
        for (int i = 0; i < vstr.Length; i++)
        {
            if (!testcanf(vstr[i])||vstr[i]==string.Empty)
            {
                testEvent.Gaevent(string.Format("error:{0}",guan+1));
            }
        }
    }
    IEnumerator KthemesScaleToZero(int i)
    {
        // Each key waits one frame, grows to 1.05 and shrinks to 0.01. Only the last index's tween
        // schedules success, 0.5 s later.
        yield return null;
        KthemesArray[i].lizibof();
        KthemesArray[i].transform.DOScale(1.05f, 0.2f).OnComplete(delegate () {
            KthemesArray[i].transform.DOScale(0.01f, 0.1f).OnComplete(()=> {
                if (i == KthemesArray.Length - 1)
                {
                    var S = DOTween.Sequence();
                    S.AppendInterval(0.5f);
                    S.OnComplete(() => {
                        success();
                    });
                }
            });
        });
    }
    protected override void BeforSuccess()
    {
        // Theme 0 skips the key animation and succeeds at once.
        if (ShareClass.Theme == 0)
        {
            success();
            return;
        }
        KthemesArray = new Kthemes[keylist.Count];
        for (int i = 0; i < keylist.Count; i++)
        {
            KthemesArray[i]=(Kthemes)keylist[i];
        }
        for (int i = 0; i < KthemesArray.Length; i++)
        {
            StartCoroutine(KthemesScaleToZero(i));
        }
    }
    protected override void initkeySyNum()
    {
        bool bought = true;
        // A purchase stored for a different guan is deleted, so it does not carry over to the next
        // puzzle.
        if (!PlayerPrefs.HasKey("buykeynumdaily4_8") || PlayerPrefs.GetInt("buykeynumdaily4_8") != guan)
        { 
            bought = false;
            PlayerPrefs.DeleteKey("buykeynumdaily4_8");
        }
        base.initkeySyNum();
        keybuySet(bought);
    }
    public void keybuySet(bool flag, bool btnflag = false)
    {

        KeyParent.buykey = flag;
        for (int i = 0; i < keylist.Count; i++)
        {
            keylist[i].keyNumSet(flag, btnflag);
        }
        // GetInt returns 0 for a missing key, so an unset "buykeyyd4_6" already locks the buy
        // button. && binds tighter than ||, so the lock also applies when isUseLfAndLH52Vs43 is
        // false.
        if ( PlayerPrefs.GetInt("buykeyyd4_6") != -1 || (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0 || !ShareClass.isUseLfAndLH52Vs43))
        {
            flag = true;
        }
        buykeySet(flag);
        buykeyobj.interactable = !flag;
    }
    public override void buykeybtn()
    {
        PlaySound.Psound.playsound(0);
        // The button is disabled before the base purchase runs, so a second tap cannot start
        // another one.
        buykeyobj.interactable = false;
        base.buykeybtn();
    }
    protected override void buykeySuccess()
    {
        // Records guan so that initkeySyNum treats keys as bought only on this same puzzle.
        PlayerPrefs.SetInt("buykeynumdaily4_8", guan);
    }

    protected override void afterbuyKey()
    {
        keybuySet(true, true);
    }

    private void buykeySet(bool flag)
    {
        if (ShareClass.Theme == 0)
        {
            // Theme 0 dims the buy group to 0.4 alpha when locked; other themes show the zheimobj
            // overlay.
            buykeyCanv.alpha = !flag ? 1f : 0.4f;
        }
        else
        {
            zheimobj.SetActive(flag);
        }
        // The coin label is updated only for a stored nonzero value.
        if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") != 0)
        {
            LetterFrequencyCoinText.text = PlayerPrefs.GetInt("letterfrequency5_2").ToString();
        }
    }
}
