/*
 * Runs one word-puzzle level. The string in xText.str is judged when the pointer is released,
 * against the answer words, the words already found and the bonus words. Each answer word has a
 * row of ValueParent cells in valuearr. A row is filled by finishw from saved progress, by the
 * setValue coroutine after a correct guess, or one letter at a time through hintbtn. vstrF holds
 * the words found so far, and vfnum counts the words whose reveal has ended; when vfnum reaches
 * the word count, BeforSuccess leads into success. Subclasses supply setup, success, progress
 * saving and ad follow-up through the virtual hooks, and sucClear resets shared state before
 * initGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameScene : MonoBehaviour {

    /// <summary>
    /// Size value handed to xText.zhenque when a correct word's letters leave their cells.
    /// </summary>
    protected float Vsize;

    /// <summary>
    /// Letter keys of the current level. On shuffle, key i moves to
    /// Generalfunction.instance.position[i], and its NuminG holds how many times its letter is
    /// still needed.
    /// </summary>
    protected List<KeyParent> keylist = new List<KeyParent>();
    /// <summary>
    /// Answer words found so far. Filled from saved progress in finishw, and compared with vstr's
    /// length to detect a won level.
    /// </summary>
    protected List<string> vstrF = new List<string>();

    protected Image zhepanl;

    public bool sucflag;

    /// <summary>
    /// Where the next hint search resumes, stored as (letter index, word index). It starts at the
    /// first letter of the first word.
    /// </summary>
    protected point hintPosition = new point(0, 0);

    /// <summary>
    /// Lets ADfinish run at most once per level. It is set by startSuccesstor or jianc and cleared
    /// by initGame.
    /// </summary>
    private bool loadfinish;

    protected string[] vstr;
    /// <summary>
    /// valuearr[i][m] is the cell for letter m of answer vstr[i]. Vtype on a cell is 0 while empty,
    /// 1 for a letter restored from partial progress, 2 once revealed, and 3 between a correct
    /// guess and its reveal.
    /// </summary>
    protected ValueParent[][] valuearr;

    /// <summary>
    /// Lengths of the answer words. A guess whose length is not listed is rejected before any word
    /// comparison.
    /// </summary>
    protected List<int> wordLength = new List<int>();
    public Epanl ep;
    protected valueKeyarry vkarry;
    public xsTextP xText;
    public Text title;
    protected guli gulisrc;

    public static GameScene single;
    /// <summary>
    /// Words whose reveal has finished, seeded from the found words in finishw. Reaching
    /// vstr.Length triggers BeforSuccess.
    /// </summary>
    protected int vfnum;

    public List<KeyParent> getkeylist
    {
        get
        {
            return keylist;
        }
    }
    /// <summary>
    /// Index of the word that pays coins when revealed; -1 matches no word index.
    /// </summary>
    protected int spWnum = -1;

    /// <summary>
    /// Scratch letter counts, used only inside initkeySyNum and emptied at its end.
    /// </summary>
    private Dictionary<string, int> keysynum = new Dictionary<string, int>();

    protected string testkey;//测试完关卡里面字母

    public string[] LevelWord
    {
        get
        {
            return vstr;
        }
    }
    public List<string> WordFinish
    {
         get
        {
            return vstrF;
        }
        set
        {
            vstrF = value;
        }
    }
    /// <summary>
    /// Answer words still to find, e.g. 6 words with 4 found gives 2.
    /// </summary>
    public int NotFinish
    {
        get
        {
            return vstr.Length - vstrF.Count;
        }
    }

    public ValueParent[][] Wordv
    {
        get
        {
            return valuearr;
        }
    }

    /// <summary>
    /// Looks up the overlay by name under an object named Canvas, so both must exist in the scene.
    /// The overlay is stored in ShareClass so other scripts can check whether it is showing.
    /// valueKeyarry and guli must sit on this same object.
    /// </summary>
    void Awake()
    {
        
        GameObject canvas = GameObject.Find("Canvas");
        ShareClass.zhepanl = canvas.transform.Find("zhepanl").gameObject;
        zhepanl = ShareClass.zhepanl.GetComponent<Image>();

        vkarry = transform.GetComponent<valueKeyarry>();
        gulisrc = transform.GetComponent<guli>();
        
        // Subclass setup runs here, after the shared references are in place.
        wakeinit();
        
    }
    protected virtual void wakeinit()
    {
                
    }

    void Update ()
    {
           
        // The back key counts only when no finger is down. An open popup takes the back press
        // first, and pausing is skipped once the level is won.
        if (Input.GetKeyDown(KeyCode.Escape)&&Input.touchCount==0)
        {
            testEvent.Gaevent(string.Format("touchCount:{0}", Input.touchCount));
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
                return;
            }
                      
            if (!sucflag)
            {
                Pausebtn();
            }
           
        }

        if (Input.GetMouseButtonDown(0))
        {
            // KeyParent.press tells the keys whether the pointer is held down.
            KeyParent.press = true;
        }

        

        if (Input.GetMouseButtonUp(0))
        {
            
            KeyParent.press = false;
            // While the overlay is showing, the release is ignored unless huaciYd.syd is set.
            if (ShareClass.zhepanl.activeSelf&&!huaciYd.syd)
            {
                return;
            }
            panduan();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // On returning from the background, a guess left unfinished at pause is judged as if the
        // pointer had been released.
        if (!pauseStatus)
        {
            panduan();
        }
    }

    /// <summary>
    /// Restores progress from a string of the form found;partial. Before the ';' is a comma list of
    /// found words; after it is one comma-separated entry per answer word. Found words are filled
    /// with type 2 and added to vstrF. For the other words, each character equal to the answer's
    /// letter at that position fills an empty cell with type 1. Example: vstr CAT, DOG, CAR and
    /// "CAT;,,CXR" fills CAT fully, leaves DOG empty, and shows C and R in CAR.
    /// </summary>
    protected void finishw(string str)
    {
                      
        // An empty string means no saved progress and leaves the board untouched.
        if (str==string.Empty)
        {
            return;
        }
        

        string[] strarr = str.Split(';');
        List<string> sw = new List<string>();
        if (strarr[0]!=string.Empty)
        {
            sw = new List<string>(strarr[0].Split(','));
        }
        // The string needs a ';', because strarr[1] is read here, outside the try.
        string[] zcarr = strarr[1].Split(',');
        for (int i = 0; i < vstr.Length; i++)
        {
            if (sw.Contains(vstr[i]))
            {
                initSetvalue(i, vstr[i]);
                vstrF.Add(vstr[i]);
                continue;
            }
            // A missing entry, or an entry longer than its word, throws inside this block. The
            // catch skips the rest of that word only and moves on to the next word.
            try
            {
                char[] c = zcarr[i].ToCharArray();
                for (int m = 0, k = c.Length; m < k; m++)
                {
                    if (c[m] == vstr[i][m] && valuearr[i][m].Vtype == 0)
                    {
                        valuearr[i][m].setValue(c[m].ToString(), 1);
                    }
                }
            }
            catch  { }
        }

        // Words restored as found count as already revealed, so setValue can still detect the
        // level's last word.
        vfnum = vstrF.Count;

    }

    /// <summary>
    /// Fills every cell of word n with its letter as type 2, without animation. str must be at
    /// least as long as that word's cell row.
    /// </summary>
    void initSetvalue(int n,string str)
    {
        char[] c = str.ToCharArray();
        for (int i = 0; i < valuearr[n].Length; i++)
        {
            valuearr[n][i].setValue(c[i].ToString(), 2);
        }
        

       
    }


    /// <summary>
    /// Judges the string in xText.str, in this order: single letters are discarded, unknown lengths
    /// are rejected, already found words shake their cells, new answers are revealed, and only then
    /// bonus words are checked through ep. Each guess that is neither a new answer nor a new bonus
    /// word adds one to HintshakeP.cuowunum; a success resets it to zero.
    /// </summary>
    protected void panduan()
    {
        


        // Runs on every evaluation, before the guess is checked, even when the string turns out
        // empty.
        if (keylist.Count > 0)
        {
            keylist[0].clear();
        }

        string s = xText.str;
        
        if (s == null || s == string.Empty)
        {
            return;
        }
        // A one-letter string is not a guess. The text is moved back to the origin and hidden
        // without counting a miss.
        if (s.Length <= 1)
        {
            xText.str = null;
            xText.rect.anchoredPosition =  new Vector2(0f,0f);
            xText.rect.gameObject.SetActive(false);
            return;
        }
        bool isyd = false;
        // isyd is true only until the player uses a hint once (hintbtn writes the hintyd key), and
        // only after more than one level is finished. While it is true, a failed guess opens the
        // hint guide instead of the error effect.
        if (!PlayerPrefs.HasKey("hintyd") && s.Length > 1 && PlayerPrefs.GetInt(ShareClass.FINISHNUM) > 1)
        {
            isyd = true;
        }

        bool handled = false;
        bool shakeflag = true;

        if (!wordLength.Contains(s.Length))
        {
            // The wrong-length message is held back while either guide is active.
            if (!huaciYd.syd&&!isyd)
            {
                tishi.single.setText(0);
            }        
            
        }
        else
        {
            // A word already found is not counted again; its cells shake instead.
            if (vstrF.Contains(s))
            {
                havewords(s);
                handled = true;
            }
            else
            {
                // A new answer is recorded, its reveal starts through zhengque, and subclasses
                // react in valueArrf. If it was the last word, the overlay is shown almost fully
                // transparent, so Update ignores further releases while the win plays out, and
                // progress is recorded.
                for (int i = 0; i < vstr.Length; i++)
                {
                    if (s == vstr[i])
                    {
                        vstrF.Add(s);
                        
                        zhengque(i);
                        valueArrf();
                        if (vstrF.Count==vstr.Length)
                        {
                            sucflag = true;
                            ShareClass.zhepanlset(true);
                            zhepanl.color = new Color(0, 0, 0, 0.0001f);
                            jiluJINdu();
                        }
                        else if (Dicyd.isyd())
                        {
                            // Otherwise an active dictionary guide is pointed at the cells of the
                            // word just found.
                            Dicyd.value = valuearr[i];
                        }
                        handled = true;
                        shakeflag = false;
                    }
                }
            }
           

            if (!handled)
            {
                // A result of 2 shows message 2 but still counts as a miss. A result of 1 is a new
                // bonus word: the text is cleared, the miss count resets, and the bonus is paid
                // after 0.3 s plus 0.1 s per letter, e.g. 0.7 s for a four-letter word.
                int bonusType = ep.containtype(s);//判断用户输入单词是否是包含的
                if (bonusType==2)
                {
                    tishi.single.setText(2);
                    handled = true;
                }
                else if (bonusType==1)
                {
                    xText.Eword();
                    handled = true;
                    shakeflag = false;
                    StasticsReporter.reportLevelBonus(s);
                    Invoke("bonguli", 0.3f + s.Length * 0.1f);
                }
            }
        }

        if (shakeflag)
        {
            // After five misses in a row, HintshakeP calls shake. Skiplevel.isopen is checked on
            // each miss.
            HintshakeP.cuowunum++;
            Skiplevel.isopen();
        }
        else
        {
            HintshakeP.cuowunum = 0;
        }



        if (!handled)
        {
            // With the guide still pending, a failed guess opens hint guide 0 and the error effect
            // is skipped.
            if (isyd)
            {
               
                handled = true;
                hintyd.yd(0);
               
            }
               
        }
   
        if (handled)
        {
            xText.rect.gameObject.SetActive(false);
            xText.str = null;
        }
        else
        {
           
            // Guesses that nothing handled go to xText.cuowu instead of being hidden here.
            xText.cuowu();
        }
      

    }

    protected virtual void valueArrf()
    {

    }

    void bonguli()
    {
        gulisrc.bonusguli();
    }
    /// <summary>
    /// Finds the first answer equal to str and shakes each of its cells. If no answer matches, word
    /// 0 shakes; the only caller passes words taken from vstrF.
    /// </summary>
    private void havewords(string str)
    {
        int n = 0;
        for (int i = 0; i < vstr.Length; i++)
        {
            if (str == vstr[i])
            {
                n = i;
                break;
            }
        }
        for (int i = 0; i < valuearr[n].Length; i++)
        {
            DotweenAction.shake(valuearr[n][i].transform);

        }

    }

    /// <summary>
    /// Empties word n's cells as type 3 and hands their world positions to xText.zhenque. Then it
    /// fills the cells back through the setValue coroutine and records progress.
    /// </summary>
    protected void zhengque(int n)
    {
        List<Vector3> v = new List<Vector3>();
        for (int i = 0; i < valuearr[n].Length; i++)
        {
            v.Add(valuearr[n][i].transform.position);
            valuearr[n][i].setValue(string.Empty, 3);
        }
        xText.zhenque(v,Vsize);

        StartCoroutine(setValue(n,false));
        jiluJINdu();
    }

    protected virtual void DailyPanduan()
    {
        
    }

    /// <summary>
    /// Before a reveal, each key's remaining count drops by the letters of word n; subclasses may
    /// extend this step.
    /// </summary>
    protected virtual void setbeforSetValue(int n)
    {
        GxKeySyforWord(vstr[n]);
    }
    IEnumerator zoomAeked(int n, int i)
    {
        yield return null;
        valuearr[n][i].ZoomPlay();
    }
    /// <summary>
    /// Reveals word n after 0.3 s, or 0.5 s for a hint. For each cell in turn, it shrinks child 1
    /// to 0.8 of its current scale, sets the letter as type 2 and zooms it, with 0.02 s between
    /// cells. Each finished reveal adds one to vfnum, so when reveals overlap, the level completes
    /// only as the last one ends.
    /// </summary>
    public IEnumerator setValue(int n,bool isHint = false)
    {
        setbeforSetValue(n);
        float time = 0.3f;
        if (isHint)
        {
            time = 0.5f;
        }
        yield return new WaitForSeconds(time);

        ValueParent[] zoomArr = new ValueParent[valuearr[n].Length];
        char[] c = vstr[n].ToCharArray();
        for (int i = 0; i < valuearr[n].Length; i++)
        {
            valuearr[n][i].transform.GetChild(1).transform.localScale = valuearr[n][i].transform.GetChild(1).transform.localScale * 0.8f;
            valuearr[n][i].setValue(c[i].ToString(), 2);
            yield return new WaitForSeconds(0.02f);
            zoomArr[i] = valuearr[n][i];
            zoomArr[i].ZoomPlay();
            
        }

        PlaySound.Psound.playsound(4);

        // The special word pays speNum(ReadPuzzle.sW) times NewCelue's multiplier, then waits 0.5
        // s plus 0.1 s per coin, capped at 1.5 s from 10 coins on. Example: 2 counted characters
        // with multiplier 2 give 4 coins and a 0.9 s wait. The current level is then stored under
        // SPELEVEL.
        if (n == spWnum)
        {
            float t = 0;
           int coins = speNum(ReadPuzzle.sW);
                
            coins *= NewCelue.single.getSpewCoin();
            if (coins < 10)
            {
                t = 0.5f + coins * 0.1f;
            }
            else
            {
                t = 1.5f;
            }
            scjinbi.single.addcoin(coins, valuearr[n][0].transform);
            PlayerPrefs.SetInt(ShareClass.SPELEVEL, ShareClass.guan);
            yield return new WaitForSeconds(t);
        }
        
       
        gulisrc.guliAction();
        ShareClass.isComboing = true;
        yield return new WaitForSeconds(1f);
        Dicyd.Open();
        yield return new WaitForSeconds(0.2f);
        vfnum++;
        if (vstr.Length == vfnum)
        {
            BeforSuccess();
        }
    }

    /// <summary>
    /// Counts characters equal to their own lowercase form, which also includes digits and symbols.
    /// If there are none, the full length is used. Example: "abC" gives 2 and "ABC" gives 3.
    /// </summary>
    protected int speNum(string str)
    {
        int n = 0;
        foreach (char c in str)
        {
            if (c == System.Char.ToLower(c))
            {
                n++;
            }
        }
        if (n == 0)
        {
            n = str.Length;
        }
        return n;

    }

    protected virtual void BeforSuccess()
    {
        success();
    }



    protected virtual void success(bool skip = false)
    {
     
    }

    public virtual void skiplevel()
    {

    }

    /// <summary>
    /// Fallback after 2 s: if the ad reports loaded and ADfinish has not run yet, it runs once
    /// here.
    /// </summary>
    protected IEnumerator jianc()
    {
        yield return new WaitForSeconds(2);
        testEvent.Gaevent("补救检测函数");
        if (AD.ad.loadflag && !loadfinish)
        {
            testEvent.Gaevent("广告补救");
            loadfinish = true;
            ADfinish();
        }
    }

    /// <summary>
    /// Runs ADfinish at most once per level, deferred through Invoke. A second call, or a call
    /// after jianc already ran it, does nothing.
    /// </summary>
    public void startSuccesstor()
    {
        if (loadfinish)
        {
            return;
        }
        loadfinish = true;
        Invoke("ADfinish", 0);
    }

    protected virtual void ADfinish()
    {
       
    }

    /// <summary>
    /// Resets the combo statics, clears the found words, and returns every key and cell to vkarry
    /// before initGame builds the next level. sucflag is set to true for the duration of the reset.
    /// </summary>
    public void sucClear()
    {
        ShareClass.PlayCombo = 0;
        ShareClass.isComboing = false;
        ShareClass.wordsWhenNoCombo = 0;
        sucflag = true;
        ep.clear();
        vstrF.Clear();
        foreach (KeyParent kp in keylist)
        {
            vkarry.clearK(kp);
        }
        keylist.Clear();
        for (int i = 0; i < vstr.Length; i++)
        {
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                vkarry.clearV(valuearr[i][j]);
            }
        }
        initGame();

    }


    protected virtual void initGame()
    {
        loadfinish = false;
    }

   

    /// <summary>
    /// Ignored during multi-touch. suiji must leave at least keylist.Count entries in position,
    /// since key i takes position[i].
    /// </summary>
    public void shuffle()
    {
        if (Input.touchCount>1)
        {
            return;
        }

        PlaySound.Psound.playsound(0);

        Generalfunction.instance.suiji();
        for (int i = 0; i < keylist.Count; i++)
        {
            keylist[i].rectposition = Generalfunction.instance.position[i];
        }
        StasticsReporter.reportGamebtn("Shuffle");
    }

    protected virtual void hintreport(int i,int j,int length)
    {
        
    }

    public void hintbtn()
    {
        StasticsReporter.reportGamebtn("Hint");
        
        // The price is read before the multi-touch check, and the hint tap is reported even when
        // multi-touch then cancels it.
        int coinnum = NewCelue.single.GethintPrice();
        if (Input.touchCount>1)
        {
            return;
        }
        PlaySound.Psound.playsound(0);

        // The shop opens only with too few coins, no open popup and no free hints left. With a
        // popup open, the hint still goes ahead: the popup is dismissed and nothing is charged.
        if (scjinbi.single.coin < coinnum&&!tanchuang.ishaveNowPopup()&&PlayerPrefs.GetInt("luckhint4_4")<=0)
        {
            StasticsReporter._buy = true;
            StasticsReporter.buytype = "Hint&Hints";
            shangcParent.shangcbtn(false);
        }
        else
        {
            StasticsReporter.ReportItemPriceUserTimes("Hint");
            PlayerPrefs.SetInt("hintyd", 1);
            // Scans letter position i first and word j second, so the first letters of all words
            // are hinted before any second letter. The scan resumes at hintPosition and resets the
            // word index to 0 after each filled cell, so later positions scan every word. Example:
            // with CAT and HORSE and C already shown, the scan starts at (0,0), skips CAT and
            // stops at the H of HORSE.
            int vlength = valuearr.Length;
            for (int i = hintPosition.x, max = keylist.Count; i < max; i++)
            {
                for (int j = hintPosition.y; j < vlength; j++)
                {
                    int wlength = valuearr[j].Length;
                    // Words shorter than the current letter position are skipped.
                    if (i >= wlength)
                    {
                        continue;
                    }
                    if (valuearr[j][i].Vtype == 0)
                    {
                        // hintPosition stores (letter, word), while Mulhint.single.hint takes
                        // (word, letter).
                        hintPosition = new point(i, j);
                        if (tanchuang.ishaveNowPopup())
                        {
                            tanchuang.nowPopup.tyback();
                        }
                        else
                        {
                            hintreport(i,j,wlength);
                            StasticsReporter.ReportHintUse4_7(0);
                            // Free hints saved under luckhint4_4 are spent first; coins are
                            // charged only when none remain.
                            int n = PlayerPrefs.GetInt("luckhint4_4");
                            if (n > 0)
                            {
                                n--;
                                PlayerPrefs.SetInt("luckhint4_4", n);
                                Mulhint.single.replaceText();
                            }
                            else
                            {
                                scjinbi.single.addcoin(-coinnum);
                            }
                        }
                        Mulhint.single.hint(new point ( j, i));
                        return;
                    }
                    hintPosition.y = 0;
                }
               
            }
        }
    }

    public virtual void jiluJINdu()
    {
        
    }

    public void Pausebtn()
    {
        PlaySound.Psound.playsound(0);
        // Daily levels use their own pause popup.
        if (ShareClass.isDayGame)
        {
            DailyPause.openbtn();
        }
        else
        {
            tanchuang.CreatPrefabsForName("Pause", 0f,true);
        }
    }

    /// <summary>
    /// True when str can be spelled from testkey using each letter at most once; e.g. testkey TACR
    /// allows CAT but not TAT. testkey must be set before this is called.
    /// </summary>
    public bool testcanf(string str)
    {
        char[] c = str.ToCharArray();
        List<char> lc = new List<char>(testkey.ToCharArray());
      
        for (int i = 0,max = c.Length; i < max; i++)
        {
            if (!lc.Contains(c[i]))
            {
                return false;
            }
            lc.Remove(c[i]);
        }
        return true;
    }

    public virtual void nextbtn()
    {

    }

    /// <summary>
    /// Finds the first word with a cell that is neither type 2 nor type 3, and solves it as if
    /// guessed: the text shows it, it joins vstrF, and zhengque reveals it. Only one word is
    /// handled per call, and nothing happens if testcanf rejects that word.
    /// </summary>
    public void testbtn()
    {
        bool canf = false;
        for (int i = 0; i < vstr.Length; i++)
        {
            canf = false;
            for (int j = 0; j < vstr[i].Length; j++)
            {
                if (valuearr[i][j].Vtype != 2&& valuearr[i][j].Vtype != 3)
                {
                    canf = true;
                    break;
                }
            }
            if (canf)
            {
                if (!testcanf(vstr[i]))
                {
                    return;
                }
                xText.Texttest(vstr[i]);
                vstrF.Add(vstr[i]);
                if (vstrF.Count == vstr.Length)
                {
                    sucflag = true;
                    ShareClass.zhepanlset(true);
                    zhepanl.color = new Color(0, 0, 0, 0.0001f);
                }
                zhengque(i);
                xText.str = null;
                break;
            }
        }
        

    }

    /// <summary>
    /// Counts how often each letter occurs across the words not yet found and writes that count
    /// into every key showing the letter. A key whose letter no longer occurs keeps its previous
    /// NuminG. Example: unfound CAT and ACT give A, C and T a count of 2 each.
    /// </summary>
    protected virtual void initkeySyNum()
    {
        string word = string.Empty;
        string key = string.Empty;

        for (int i = 0; i < vstr.Length; i++)
        {
            word = vstr[i];
            if (vstrF.Contains(word))
            {
                continue;
            }
            for (int j = 0; j < word.Length; j++)
            {
                key = word[j].ToString();
                if (keysynum.ContainsKey(key))
                {
                    keysynum[key]++;
                }
                else
                {
                    keysynum[key] = 1;
                }

            }

        }
        for (int i = 0; i < keylist.Count; i++)
        {
            if (keysynum.ContainsKey(keylist[i].tvalue))
            {
                keylist[i].NuminG = keysynum[keylist[i].tvalue];
            }
        }
        keysynum.Clear();
    }

    public virtual void buykeybtn()
    {
        // A positive letterfrequency5_2 value replaces the default price of 250.
        int price = 250;
        if (PlayerPrefs.HasKey("letterfrequency5_2")&& PlayerPrefs.GetInt("letterfrequency5_2") > 0)
        {
            price = PlayerPrefs.GetInt("letterfrequency5_2");
        }
        // Without enough coins, the shop opens and the button is made interactable again.
        if (scjinbi.single.coin<price)
        {
            shangcParent.shangcbtn(false);
            buykeyobj.interactable = true;
            return;
        }
        StasticsReporter.ReportItemPriceUserTimes("LF");
        scjinbi.single.addcoin(-price);
        taskInformation.instance.TotalLetter += 1;
        buykeyAction();
        buykeySuccess();
    }

    protected virtual void buykeySuccess()
    {

    }

    /// <summary>
    /// Sends one buykprb copy from the button toward each key's count label along an ArcMove, then
    /// calls afterbuyKey after 0.5 s.
    /// </summary>
    public void buykeyAction()
    {
        for (int i = 0; i < keylist.Count; i++)
        {
            Transform tran = Instantiate<Transform>(buykprb, buykeyobj.transform);
            tran.localPosition = Vector2.zero;
            tran.localScale = Vector2.one;
            tran.GetComponent<ArcMove>().end = keylist[i].NumInGameT.transform.position;
        }
        Invoke("afterbuyKey", 0.5f);
    }

    protected virtual void afterbuyKey()
    {

    }

    /// <summary>
    /// Each letter of word takes one from every key showing that letter, so a repeated letter
    /// counts once per occurrence; e.g. ALL lowers each L key by 2.
    /// </summary>
    private void GxKeySyforWord(string word)
    {
        for (int i = 0; i < word.Length; i++)
        {
            for (int j = 0; j < keylist.Count; j++)
            {
                if (keylist[j].tvalue == word[i].ToString())
                {
                    keylist[j].NuminG -= 1;
                }
            }
        }
    }

    public Button buykeyobj;
    public Transform buykprb;
}
