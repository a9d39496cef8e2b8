/*
 * Runs one word-puzzle level outside the daily game. It loads the puzzle for ShareClass.guan,
 * builds one row of letter cells per word and a row of letter keys, and restores a partly solved
 * state from PlayerPrefs. GameReady resets per-level state, marks the special word, attaches
 * frogorUfo and opens at most one guide or offer popup. When the level ends, success records
 * completion, advances FINISHNUM when needed and reports statistics. jiluJINdu saves the found
 * words and the hidden letters so the level can resume later.
 */
using DG.Tweening;
using Language;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class gameCtroP : GameScene
{

    /// <summary>
    /// Prefab that initGtj instantiates under the first cell of the first word, only when
    /// NewCelue.single.FrogActive() is true.
    /// </summary>
    public Transform frogorUfo;
    /// <summary>
    /// Hints used on the current level. GameReady resets it, hintreport increments it, and success
    /// reports it.
    /// </summary>
    private int usehint;
    /// <summary>
    /// The WeekendQuest panel. weekCreat creates it once, and initQuest destroys it when the weekly
    /// flag is off.
    /// </summary>
    private WeekendQuest week;
    /// <summary>
    /// Key letters built by pandkey, in the order they appear in the part of the puzzle string
    /// before '-'.
    /// </summary>
    private List<string> keylist4_6 = new List<string>();

    /// <summary>
    /// Combo counters are reset before the daily-game check, so they are cleared even when this
    /// component disables itself and stops.
    /// </summary>
    protected override void wakeinit()
    {
        ShareClass.PlayCombo = 0;
        ShareClass.isComboing = false;
        ShareClass.wordsWhenNoCombo = 0;
        if (ShareClass.isDayGame)
        {
            this.enabled = false;
            return;
        }
        single = this;
        // A guan of -1 means no level was chosen, so the saved NOWL level is used. It is clamped
        // to Guannum-1 to stay a valid index: a saved 500 with Guannum 500 becomes 499.
        if (ShareClass.guan == -1)
        {
            ShareClass.guan = PlayerPrefs.GetInt(ShareClass.NOWL);
            if (ShareClass.guan >= ShareClass.Guannum)
            {
                ShareClass.guan = ShareClass.Guannum - 1;
            }
            ReadChapter.packNow(ShareClass.guan);
        }
        // Entering any level other than the saved current one drops the stored skip-count key.
        if (ShareClass.guan != PlayerPrefs.GetInt(ShareClass.NOWL))
        {
            PlayerPrefs.DeleteKey("skiplevelnum4_4");
        }
        PreLoading.instance.ScenePreAdd("finishpanl");
        PreLoading.instance.ScenePreAdd("Pause");
        PreLoading.instance.ScenePreAdd("Help");
        // The dictionary panel is queued under the same language and wordtest5_1 condition that
        // gives cells their dictionary listeners in initguanword.
        if (ShareClass.languageNow == 0 && PlayerPrefs.GetInt("wordtest5_1", 0) == 0)
        {
            PreLoading.instance.ScenePreAdd("DictionaryPanl");
        }
        if (NewCelue.single.getRtype() != -1)
        {
            PreLoading.instance.ScenePreAdd("Rate");
        }
        if (PlayerPrefs.GetInt("hsales", 0) == 0)
        {
            PreLoading.instance.ScenePreAdd("FreePanl");
            PreLoading.instance.ScenePreAdd("RemoveAds");
            PreLoading.instance.ScenePreAdd("LevelSpecial");
        }
    }

    /// <summary>
    /// Skips only when every word passes testcanf and none is empty. The first word that fails
    /// returns without any change.
    /// </summary>
    public override void nextbtn()
    {
        for (int i = 0; i < vstr.Length; i++)
        {
            if (!testcanf(vstr[i]) || vstr[i] == string.Empty)
            {
                return;
            }
        }
        skiplevel();
    }

    /// <summary>
    /// success runs while guan still holds the finished level, so its FINISHNUM check and
    /// packFinish see that level. Only then is guan advanced and saved. levelCflag is cleared after
    /// success may have set it.
    /// </summary>
    public override void skiplevel()
    {
        FrogAndUFO.DontPlay();
        success(true);
        ShareClass.guan++;
        sucClear();
        PlayerPrefs.SetInt(ShareClass.NOWL, ShareClass.guan);
        finishparent.levelCflag = false;
    }

    /// <summary>
    /// Picks the first word whose first cell has a Vtype other than 2 or 3. If every word has one
    /// of those types, the word is set to null.
    /// </summary>
    private void GenxingTuisWord()
    {
        for (int i = 0; i < valuearr.Length; i++)
        {
            if (valuearr[i][0].Vtype != 2 && valuearr[i][0].Vtype != 3)
            {
                tuisong.tui_word = vstr[i];
                return;
            }
        }
        tuisong.tui_word = null;
    }

    /// <summary>
    /// Closes the huaciYd guide popup if it is showing. The chosen word is refreshed before the
    /// base step, then Mulhint and FrogAndUFO are told a word finished.
    /// </summary>
    protected override void setbeforSetValue(int n)
    {
        if (huaciYd.syd)
        {
            tanchuang.nowPopup.tyback();
        }
        GenxingTuisWord();
        base.setbeforSetValue(n);
        Mulhint.single.fhKuang();
        FrogAndUFO.WordFinish();
    }

    /// <summary>
    /// Language 0 only. The week panel is built once, one frame later through a coroutine; after
    /// that it is only moved, and it is destroyed when weekflag turns off.
    /// </summary>
    private void initQuest()
    {
        if (ShareClass.languageNow != 0)
        {
            return;
        }
        taskInformation.instance.ReceiveForLevel();
        if (taskInformation.instance.weekflag)
        {
            if (week == null)
            {
                StartCoroutine(weekCreat());
            }
            else
            {
                week.MoveAction();
            }
        }
        else if (week != null)
        {
            Destroy(week.gameObject);
            week = null;
        }
    }

    /// <summary>
    /// Creates the weekGame prefab under the object named "Canvas" one frame after the call, at
    /// scale one and anchored position (0, 400).
    /// </summary>
    private IEnumerator weekCreat()
    {
        yield return null;
        var canvas = GameObject.Find("Canvas").GetComponent<Transform>();
        var prefab = PreLoading.instance.gettranForname("weekGame");
        var tr = Instantiate(prefab, canvas);
        tr.localScale = Vector2.one;
        var rect = (RectTransform)tr;
        rect.anchoredPosition = new Vector2(0f, 400f);
        week = tr.GetComponent<WeekendQuest>();
    }

    /// <summary>
    /// Expects initguanword to have filled vstr and valuearr. Vsize must be computed before initGtj
    /// passes it to FrogAndUFO.init. spWnum is reset to -1 so it stays -1 when initSpecal finds no
    /// match or is not run because the frog is active.
    /// </summary>
    protected void GameReady()
    {
        initQuest();
        HintshakeP.clear();
        sucflag = false;
        ep.init();
        Vsize = Generalfunction.instance.initValue(valuearr);
        spWnum = -1;
        if (!NewCelue.single.FrogActive())
        {
            initSpecal();
            FrogAndUFO.DontPlay();
        }
        initvf();
        initGtj();
        GenxingTuisWord();
        usehint = 0;
        hintPosition = new point(0, 0);
    }

    /// <summary>
    /// The bought state holds only when buykeynumlevel4_6 equals the current guan. A value saved on
    /// another level is deleted, so a key purchase applies only to the level where it was made.
    /// </summary>
    protected override void initkeySyNum()
    {
        var bought = true;
        if (!PlayerPrefs.HasKey("buykeynumlevel4_6") || PlayerPrefs.GetInt("buykeynumlevel4_6") != ShareClass.guan)
        {
            bought = false;
            PlayerPrefs.DeleteKey("buykeynumlevel4_6");
        }
        base.initkeySyNum();
        keybuySet(bought);
    }

    /// <summary>
    /// Each key first gets the real flag. Then flag is forced true, which disables the buy button,
    /// below level index 16, below the buykeyyd4_6 level, when letterfrequency5_2 is stored as 0,
    /// or when isUseLfAndLH52Vs43 is false.
    /// </summary>
    public void keybuySet(bool flag, bool btnflag = false)
    {
        KeyParent.buykey = flag;
        for (int i = 0; i < keylist.Count; i++)
        {
            keylist[i].keyNumSet(flag, btnflag);
        }
        if (ShareClass.guan < PlayerPrefs.GetInt("buykeyyd4_6") || ShareClass.guan < 16 || (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0) || !ShareClass.isUseLfAndLH52Vs43)
        {
            flag = true;
        }
        buykeySet(flag);
        buykeyobj.interactable = !flag;
    }

    /// <summary>
    /// Hook for subclasses; it does nothing here.
    /// </summary>
    protected virtual void buykeySet(bool flag)
    {
    }

    /// <summary>
    /// The button is disabled at once. While the buyKeyYd guide is active, the press goes to that
    /// guide instead of the base purchase.
    /// </summary>
    public override void buykeybtn()
    {
        PlaySound.Psound.playsound(0);
        buykeyobj.interactable = false;

        if (buyKeyYd.flag)
        {
            buyKeyYd.single.btnbuy();
            return;
        }

        base.buykeybtn();
    }

    /// <summary>
    /// Stores the level of the purchase, so initkeySyNum restores the bought state if this same
    /// level is loaded again.
    /// </summary>
    protected override void buykeySuccess()
    {
        StasticsReporter.ReportHintUse4_7(2);
        PlayerPrefs.SetInt("buykeynumlevel4_6", ShareClass.guan);
    }

    protected override void afterbuyKey()
    {
        keybuySet(true, true);
    }

    /// <summary>
    /// The puzzle string has the form letters-word;word;... The letters part gives the length
    /// passed to statistics and Skiplevel. The words are passed by ref to cipaixu before any cells
    /// are made. For example, "abc-ab;cab" gives a 2-cell row and a 3-cell row.
    /// </summary>
    protected void initguanword()
    {
        title.text = Language.LanguageService.Instance.GetStringByKey("Level", string.Empty) + (ShareClass.guan + 1);
        ReadPuzzle.readGuan(ShareClass.guan);
        var valuestr = ReadPuzzle.puzzleW.Split('-');
        vstr = valuestr[1].Split(';');
        StasticsReporter.levelWordlength = valuestr[0].Length;
        Generalfunction.instance.cipaixu(ref vstr);
        Skiplevel.init(valuestr[0].Length, vstr.Length);
        valuearr = new ValueParent[vstr.Length][];
        wordLength.Clear();
        for (int i = 0; i < vstr.Length; i++)
        {
            // Copies i into a local so each listener captures its own word index, not the final
            // value of the loop variable.
            var word = i;
            wordLength.Add(vstr[i].Length);
            valuearr[i] = new ValueParent[vstr[i].Length];
            for (int j = 0; j < vstr[i].Length; j++)
            {
                valuearr[i][j] = vkarry.Getvbtn();
                // Only for language 0 while wordtest5_1 is 0. Pressing a cell dims its whole word,
                // releasing restores it, and clicking opens that word in the dictionary.
                if (ShareClass.languageNow == 0 && PlayerPrefs.GetInt("wordtest5_1", 0) == 0)
                {
                    valuearr[i][j].ClearEvent();
                    valuearr[i][j].onPointerDown.AddListener(delegate
                    {
                        valueztai(1, word);
                    });

                    valuearr[i][j].onPointerUp.AddListener(delegate
                    {
                        valueztai(0, word);
                    });
                    valuearr[i][j].onPointerClick.AddListener(delegate
                    {
                        CiJieshi(word);
                    });
                }
            }
        }
    }

    /// <summary>
    /// An n of 1 means a press: it plays a sound and sets the alpha of every cell in the word to
    /// 0.7. Any other n sets it back to 1.
    /// </summary>
    private void valueztai(int n, int word)
    {
        if (n == 1)
        {
            PlaySound.Psound.playsound(0);
        }
        float f = n != 0 ? 0.7f : 1f;
        for (int i = 0, j = valuearr[word].Length; i < j; i++)
        {
            valuearr[word][i].cang.alpha = f;
        }
    }

    /// <summary>
    /// While a popup is open, a click acts only if that popup is "Dicyd": it closes it and opens
    /// the word with no hidden list. Otherwise the indices of cells with Vtype 0 are sent, so
    /// hidden cells 1 and 3 give {1, 3}.
    /// </summary>
    private void CiJieshi(int n)
    {
        if (tanchuang.ishaveNowPopup())
        {
            if (tanchuang.tcName == "Dicyd")
            {
                tanchuang.nowPopup.tyback();
                DictionaryBuy.Open(vstr[n], null);
            }
            return;
        }
        int num = valuearr[n].Length;
        List<int> hidden = new List<int>();
        for (int i = 0; i < num; i++)
        {
            if (valuearr[n][i].Vtype == 0)
            {
                hidden.Add(i);
            }
        }
        DictionaryBuy.Open(vstr[n], hidden);
    }

    /// <summary>
    /// Keeps each character of the letters part that occurs anywhere in the word part. Repeated
    /// letters give repeated keys: "abcd-ab;bad" gives a, b, d.
    /// </summary>
    private void pandkey()
    {
        var valuestr = ReadPuzzle.puzzleW.Split('-');
        var valueW = valuestr[0];
        testkey = valueW;
        keylist4_6.Clear();
        char[] charP = valueW.ToCharArray();
        string valueC;
        for (int i = 0; i < charP.Length; i++)
        {
            valueC = charP[i].ToString();
            if (valuestr[1].Contains(valueC))
            {
                keylist4_6.Add(valueC);
            }
        }
    }

    /// <summary>
    /// The key count and R go to InitPosition. Key i then takes position[i], so the positions must
    /// be ready before the loop.
    /// </summary>
    protected void keyReady(int R)
    {
        pandkey();

        var k = keylist4_6.Count;
        Generalfunction.instance.InitPosition(k, R);
        KeyParent.keynum = k;

        for (int i = 0; i < k; i++)
        {
            KeyParent q = vkarry.Getkbtn();
            q.rectposition = Generalfunction.instance.position[i];
            q.tvalue = keylist4_6[i];
            keylist.Add(q);
        }
    }

    /// <summary>
    /// Opens at most one guide or offer, checked in priority order: frog guide, Mulhint guide,
    /// huaciYd, buyKeyYd, btnchangeYd. If rate.isRate is false, it goes on to daily challenge,
    /// QuestYd, LevelSpecial and NormalTwenty, and finally to lucktime when RemoveAds.isAds is
    /// false.
    /// </summary>
    private void initGtj()
    {
        AD.ad.cache();
        bool frogGuide = false;
        if (NewCelue.single.FrogActive())
        {
            Transform p = Instantiate(frogorUfo);
            p.SetParent(valuearr[0][0].transform);
            FrogAndUFO FU = p.GetComponent<FrogAndUFO>();
            FU.game = this;
            FU.init(Vsize);
            frogGuide = true;
        }
        // frogGuide stays true only when the frog was created and the 4_3frogyd key is absent.
        // Mulhint.init receives this final value.
        if (!PlayerPrefs.HasKey("4_3frogyd") && frogGuide != false)
        {
            Frogyd.Open();
        }
        else
        {
            frogGuide = false;
        }
        Mulhint.single.init(frogGuide);
        if (Mulhint.single.Isyd || frogGuide)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("huaciyd"))
        {
            huaciYd.Open();
            return;
        }
        buyKeyYd.startYd();
        if (buyKeyYd.flag)
        {
            return;
        }
        if (btnchangeYd.IsYd())
        {
            return;
        }
        if (!rate.isRate())
        {
            if (NewCelue.IsDailychallenge())
            {
                return;
            }
            if (QuestYd.yd())
            {
                return;
            }
            if (LevelSpecial.Open())
            {
                return;
            }
            if (NormalTwenty.Open())
            {
                return;
            }
            if (!RemoveAds.isAds())
            {
                lucktime.single.openPanl();
            }
        }
    }

    /// <summary>
    /// Found words are restored only when the saved current level equals guan. Then guan is saved
    /// as current, so FINISHWORD is read only for the level that wrote it.
    /// </summary>
    private void initvf()
    {
        vfnum = 0;
        vstrF.Clear();
        if (PlayerPrefs.GetInt(ShareClass.NOWL) == ShareClass.guan
                && PlayerPrefs.HasKey(ShareClass.FINISHWORD))
        {
            string h = PlayerPrefs.GetString(ShareClass.FINISHWORD);
            finishw(h);
        }
        PlayerPrefs.SetInt(ShareClass.NOWL, ShareClass.guan);
    }

    /// <summary>
    /// Runs only on a level above SPELEVEL and not below FINISHNUM. ReadPuzzle.sW is matched
    /// against the words ignoring case. Its first cell is moved to the last sibling so it draws
    /// above the others, then setxing is applied to the first speNum(sW) cells.
    /// </summary>
    private void initSpecal()
    {
        if (ShareClass.guan <= PlayerPrefs.GetInt(ShareClass.SPELEVEL)
                || ShareClass.guan < PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {
            return;
        }
        int n = 10;
        if (ReadPuzzle.sW != null)
        {
            for (int i = 0; i < vstr.Length; i++)
            {
                if (string.Equals(vstr[i], ReadPuzzle.sW, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    spWnum = i;
                    break;
                }
            }
            if (spWnum == -1)
            {
                return;
            }
            n = speNum(ReadPuzzle.sW);
        }
        else
        {
            return;
        }
        valuearr[spWnum][0].transform.SetAsLastSibling();
        for (int i = 0; i < valuearr[spWnum].Length; i++)
        {
            // Stops after n cells: with n of 2 on a five-letter word, cells 0 and 1 are marked.
            if (i >= n)
            {
                return;
            }
            valuearr[spWnum][i].setxing();
        }
    }

    protected override void ADfinish()
    {
        finishparent.Open();
    }

    /// <summary>
    /// Only finishing the frontier level, where guan equals FINISHNUM, raises FINISHNUM by one,
    /// reports and syncs. Replays set levelCflag false. A skip gets no ad and no jianc coroutine,
    /// but the hint count is reported in every case.
    /// </summary>
    protected override void success(bool skip = false)
    {
        FrogAndUFO.report();
        PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);
        PlayerPrefs.DeleteKey("skiplevelnum4_4");
        finishparent.pageFflag = false;
        if (ShareClass.guan == PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {
            finishparent.levelCflag = true;
            PlayerPrefs.SetInt(ShareClass.FINISHNUM, ShareClass.guan + 1);
            StasticsReporter.reportLevelcomplete();
            StasticsReporter.ReportItemPriceUserLevels();
            StasticsReporter.Report52VS43UserLevels();
            StasticsReporter.ReportV52USLevels();
            Myfb.single.SynchronizeData("update");
        }
        else
        {
            finishparent.levelCflag = false;
        }
        int now = ShareClass.guan;
        if (ReadChapter.packFinish(now))
        {
            finishparent.pageFflag = true;
            ShareClass.Pack++;
        }
        if (!skip)
        {
            AD.ad.guangao();
            StartCoroutine(jianc());
        }
        StasticsReporter.reportHintPerLevel(usehint);
    }

    protected override void hintreport(int i, int j, int length)
    {
        StasticsReporter.reportLevelHint();
        StasticsReporter.reportHintPrrWord(i + 1, length, vstr[j]);
        usehint++;
    }

    /// <summary>
    /// After success it saves guan+1 as current and drops the record. Otherwise the record is the
    /// found words joined by ',', then ';', then one ','-terminated entry per word: empty if found,
    /// else the word with '0' in each Vtype 0 cell. Found "ab" with "cat" missing its 'a' gives
    /// "ab;,c0t,".
    /// </summary>
    public override void jiluJINdu()
    {
        string funishw = string.Empty;
        if (sucflag)
        {
            int b = ShareClass.guan + 1;
            PlayerPrefs.SetInt(ShareClass.NOWL, b);
            PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);
            return;
        }

        if (vstrF.Count > 0)
        {
            funishw = string.Join(",", vstrF.ToArray());
        }

        funishw += ";";

        // When no cells exist yet, nothing is written and any earlier record stays.
        if (valuearr == null)
        {
            return;
        }

        for (int j = 0; j < valuearr.Length; j++)
        {
            if (vstrF.Contains(vstr[j]))
            {
                funishw += ",";
            }
            else
            {
                char[] ar = vstr[j].ToCharArray();

                for (int h = 0; h < valuearr[j].Length; h++)
                {
                    if (valuearr[j][h].Vtype == 0)
                    {
                        ar[h] = '0';
                    }
                }

                funishw = funishw + new string(ar) + ",";
            }
        }

        PlayerPrefs.SetString(ShareClass.FINISHWORD, funishw);
    }
}
