/*
 * Decides when to offer a paid level skip and handles buying it. init loads the saved miss count
 * and, if skipping is enabled for the level, the list of counts at which to open. Each isopen call
 * raises and saves the count and may open the popup, and buy spends coins to skip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Skiplevel : tanchuang
{
    static int misses = 0;
    static List<int> opensAt = new List<int>();
    static bool active = false;
    public Text textCoin;
    void Start() {
        textCoin.text = NewCelue.single.skipCoin().ToString();
    }
    public static void init(int L,int w) {
        misses = PlayerPrefs.GetInt("skiplevelnum4_4");
        active = NewCelue.single.SkipLevelActive(L);
        if(active) {
            opensAt = NewCelue.single.skipnum(L, w);
            // Reads the first three entries, so skipnum must return at least three.
            testEvent.Gaevent(string.Format("arr:{0},{1},{2}", opensAt[0], opensAt[1], opensAt[2]));
        }
       
    }
    public  static void isopen() {
        if (!active || ShareClass.isDayGame)
        {
            return;
        }
        misses++;
        PlayerPrefs.SetInt("skiplevelnum4_4", misses);
        // The last threshold opens the popup on its own; earlier ones do so only when NotFinish is
        // below 4. With opensAt {3,6,9} and NotFinish 5, only the ninth miss opens it.
        if(opensAt[opensAt.Count-1]==misses || (GameScene.single.NotFinish<4 && opensAt.Contains(misses)))
        {
 
            tanchuang.CreatPrefabsForName("Skiplevel", 0, true);
            for (int i = 0; i < opensAt.Count; i++)
            {
                if(opensAt[i]==misses)
                {
                    StasticsReporter.reportSkiplevel(string.Format("Popup{0}", i + 1));
                    break;
                }
            }
        }
    }
    public void buy() {
        PlaySound.Psound.playsound(0) ;
      int coin=  NewCelue.single.skipCoin();
        // Without enough coins this opens the shop instead and charges nothing.
        if (coin>scjinbi.single.coin) {
            shangcParent.shangcbtn(false);
            return;
        }
        scjinbi.single.addcoin(-coin);
       
        ShareClass.zhepanlset(false);
        GameScene.single.skiplevel();
        StasticsReporter.reportSkiplevel("Purchase");
    }
    public void guanbtn() {
        PlaySound.Psound.playsound(0);
        backAction(this.transform,0 );
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    public override void tyback()
    {
        guanbtn();
    }
    private void OnEnable()
    {
        nowPopup = this;
    }
}
