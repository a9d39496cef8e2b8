/*
 * Manages the bonus-word panel: init loads the current puzzle's extra words from ReadPuzzle.moreW
 * (split on ';') and restores the ones already found from PlayerPrefs under ShareClass.EWKEY.
 * containtype then checks each submitted word against them, and records, shows and saves new
 * finds. Each found word is shown by an Etextps entry in Gridtran, taken from the spare pool yubei
 * or newly created, and tracked in dangq. clear returns them all to the pool. dianji opens or
 * closes the panel with a scale tween, and the back action closes it.
 */
using DG.Tweening;
using Language;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Epanl : tanchuang
{
    public Transform valuePanl;
    public Transform Gridtran;
    public Transform Etextp;
    public Text Ewordnum;
    public static int Ewnum = 0;
    public GameObject ebtn;
    public Transform dijbtn;
    private List<Etextps> dangq = new List<Etextps>();
    private List<Etextps> yubei = new List<Etextps>();
    private List<string> Ew = new List<string>();
    private List<string> EwF = new List<string>();
    private string ystr;
    // Start is called before the first frame update
    void Start()
    {
        clearflag = false;
    }
    public void init()
    {
        Ewnum = 0;
        Etextps.total = 0;
        // Words are only loaded for the level that matches the saved FINISHNUM, or for a day game;
        // otherwise both lists are emptied, so containtype returns 0 for every word.
        if (ShareClass.guan != PlayerPrefs.GetInt(ShareClass.FINISHNUM)&&!ShareClass.isDayGame)
        {
            Ew.Clear();
            EwF.Clear();
            ebtn.SetActive(false);
            return;
        }
        ebtn.SetActive(true);
        // If moreW is null, Ew keeps its earlier contents.
        if (ReadPuzzle.moreW != null)
        {
            EwF.Clear();
            Ew = new List<string>(ReadPuzzle.moreW.Split(';'));
            if (PlayerPrefs.HasKey(ShareClass.EWKEY))
            {
                string a = PlayerPrefs.GetString(ShareClass.EWKEY);
                EwF = new List<string>(a.Split(','));
                // Restores both the found count and the displayed entries from the saved
                // comma-joined list.
                Ewnum = EwF.Count;
                foreach (string s in EwF)
                {
                    addT(s);
                }
            }
            
        }
        Gridtran.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
    /// <summary>
    /// Returns 0 if str is not a bonus word, 2 if it was already found, and 1 if it is newly found,
    /// in which case it is also displayed and saved. Example: with Ew = {AB, CD} and EwF = {AB},
    /// "CD" gives 1 and saves "AB,CD", and "AB" gives 2.
    /// </summary>
    public int containtype(string str)
    {
        int type = 0;
        if (Ew.Contains(str))
        {
            type = 1;
            if (EwF.Contains(str))
                type = 2;
        }
        if (type == 1)
        {
            ystr = str;
            int length = str.Length;
            float t = 0.3f + 0.1f * length;
            addT(str);
            EwF.Add(str);
            Ewnum++;
            // The whole list is rewritten each time so that init can restore it later.
            string s = string.Join(",", EwF.ToArray());
            PlayerPrefs.SetString(ShareClass.EWKEY, s);
        }
        return type;
    }
    private void yanchiset()
    {
        addT(ystr);
    }
    public void dianji(bool btn)
    {
        // Multi-touch input is ignored.
        if (Input.touchCount > 1) return;
        PlaySound.Psound.playsound(0);
        // Finishing any running tween first means the new scale tween starts from a settled state.
        valuePanl.DOComplete();
        if (btn)
        {
            gameObject.SetActive(true);
            valuePanl.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
            // dijbtn sits under the panel while it is open and goes back under ebtn on close.
            dijbtn.SetParent(transform);
            StasticsReporter.reportGamebtn("BonusWord");
        }
        else
        {
            dijbtn.SetParent(ebtn.transform);
            // The panel is only deactivated after the shrink finishes.
            valuePanl.DOScale(Vector3.zero, 0.3f).OnComplete(()=> { 
            gameObject.SetActive(false);
            });
        }
        ShareClass.Epanlf = btn;
    }
    private void addT(string str)
    {
        Etextps T;
        if (yubei.Count > 0)
        {
            T = yubei[0];
            yubei.RemoveAt(0);
            T.gameObject.SetActive(true);
        }
        else
        {
            T = Creat();
        }
        T.setValue(str);
        dangq.Add(T);
        Ewordnum.text = (dangq.Count).ToString();
    }
    private Etextps Creat()
    {
        Transform t = Instantiate(Etextp);
        t.SetParent(Gridtran);
        t.localScale = Vector2.one;
        Etextps e = t.GetComponent<Etextps>();
        return e;
    }
    /// <summary>
    /// Hides every entry and moves it to the pool. The saved key is deleted only when Etextps.total
    /// is above zero.
    /// </summary>
    public void clear()
    {
        foreach (Etextps t in dangq)
        {
            t.gameObject.SetActive(false);
            yubei.Add(t);
        }
        dangq.Clear();
        Ewordnum.text = null;
        if (Etextps.total > 0)
        {
            PlayerPrefs.DeleteKey(ShareClass.EWKEY);
        }
    }
    private void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        dianji(false);
    }
}
