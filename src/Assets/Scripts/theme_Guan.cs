/*
 * Level selection screen for the current pack. Awake sets the scene name, the overlay, the pack
 * title and the pass sprite for theme_gL, which OnDestroy clears. Start reads the finished count
 * into ShareClass.guan and gets the pack's first index and level count. It builds theme_gPage
 * sections, sizes the content and scrolls toward the next unfinished level. Update brings the coin
 * bar back and handles Escape.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/***************
 * 
 * 
 * 关卡选择界面
 * 
 * ***************/
public class theme_Guan : MonoBehaviour
{
    public RectTransform Rect;
    public RectTransform content;
    public Transform gPage;//引用预设body
    public GameObject zhepanl;
    public GameObject speobj;
    public Text title;//标题


    void Awake()
    {
        ShareClass.scen = "Guan2";
        ShareClass.zhepanl = zhepanl;



        title.text = ReadChapter.packname[ShareClass.Pack];


        string scenspr = string.Format("game-guanFinish-{0}", ShareClass.languageNow);
        theme_gL.passspr = MySprite.GetLanguesprite(scenspr);


    }
    void Start()
    {

        scjinbi.single.gameObject.SetActive(false);




        ShareClass.guan = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
        int[] packval = (int[])ReadChapter.packValue(ShareClass.Pack);
        float py = 0;


        // Layout by level count: 5 gives one section with height 1020. Below 30 gives two halves;
        // for example, 12 gives 6 and 6 with height 12*150+570=2370. 30 gives three tens with
        // height 5370, and 40 gives four tens with height 7170. Any other count of 30 or more
        // builds nothing and leaves height 0.
        if (packval[1] == 5)
        {

            chuangj(packval[0], 5, 0);
            py = 1020;

        }
        else if (packval[1] < 30)
        {
            int n = packval[1] / 2;

            chuangj(packval[0], n, 0);
            chuangj(packval[0] + n, packval[1] - n,1);

            py = packval[1] * 150 + 570;

        }
        else if (packval[1] == 30)
        {
            chuangj(packval[0], 10, 0);
            chuangj(packval[0] + 10, 10, 1);
            chuangj(packval[0] + 20, 10, 2);
            py = 1500 * 3 + 870;


        }
        else if (packval[1] == 40)
        {
            chuangj(packval[0], 10, 0);
            chuangj(packval[0] + 10, 10, 1);
            chuangj(packval[0] + 20, 10, 2);
            chuangj(packval[0] + 30, 10, 3);
            py = 7170;

        }

        content.sizeDelta = new Vector2(1080, py);


        // When the content fits in the viewport, there is nothing to scroll.
        if (py < Rect.rect.height) return;


        int finishguan = ShareClass.guan - packval[0];

        // finishguan counts the levels finished in this pack. If all are finished, the view stays
        // at the top.
        if (finishguan >= packval[1]) return;


        // The offset is 150 per finished level plus 210, plus 300 for each section boundary
        // passed. Below 20 levels, that is one 300 once past the half; otherwise it is 300 per
        // full ten. For example, 23 finished gives 23*150+210=3660, plus 600, for 4260.
        float npy = finishguan * 150 + 210;
        if (finishguan < packval[1])
        {
            if (packval[1] != 5)
            {
                if (packval[1] < 20)
                {
                    int ttn = packval[1] / 2;
                    if (finishguan > ttn)
                    {
                        npy += 300;
                    }
                }
                else
                {
                    int ttn = (finishguan / 10);
                    npy += ttn * 300;
                }
            }
        }


        // The offset is clamped so the view stops at the content's bottom edge.
        if (py - npy <= Rect.rect.height)
        {
            npy = py - Rect.rect.height;
        }
        content.anchoredPosition = new Vector2(0, npy);


    }

    void chuangj(int start,int num, int part)
    {
        // Each section is parented to content, reset to unit scale, and told its first level,
        // level count and section index.
        Transform obj = Instantiate(gPage);
        obj.SetParent(content);
        obj.localScale = Vector2.one;
        theme_gPage p = obj.GetComponent<theme_gPage>();
        p.init(start, num,part);
    }





    void Update()
    {
        // Start hides the coin bar; it returns on the first frame speobj is inactive.
        if(!speobj.activeSelf&&!scjinbi.single.gameObject.activeSelf)
        {
            scjinbi.single.gameObject.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
            }
            else
            {
                back();
            }
        }
    }

    public void back()
    {
        PlaySound.Psound.playsound(0);
        PreLoading.instance.loadScene("Page2");
    }

    void OnDestroy()
    {
        theme_gL.passspr = null;
    }
}
