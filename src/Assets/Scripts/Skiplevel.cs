using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Skiplevel : tanchuang
{
    static int num = 0;
    static List<int> arr = new List<int>();
    static bool active = false;
    public Text textCoin;
    void Start() {
        textCoin.text = NewCelue.single.skipCoin().ToString();
    }
    public static void init(int L,int w) {
        num = PlayerPrefs.GetInt("skiplevelnum4_4");
        active = NewCelue.single.SkipLevelActive(L);
        if(active) {
            arr = NewCelue.single.skipnum(L, w);
            testEvent.Gaevent(string.Format("arr:{0},{1},{2}", arr[0], arr[1], arr[2]));
        }
       
    }
    public  static void isopen() {
        if (!active || ShareClass.isDayGame)
        {
            return;
        }
        num++;
        PlayerPrefs.SetInt("skiplevelnum4_4", num);
        if(arr[arr.Count-1]==num || (GameScene.single.NotFinish<4 && arr.Contains(num)))
        {
 
            tanchuang.CreatPrefabsForName("Skiplevel", 0, true);
            for (int i = 0; i < arr.Count; i++)
            {
                if(arr[i]==num)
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
