/*
 * Pack selection screen. Awake clears the current pack with packNow(-1), sets the overlay and
 * scene name, and loads the page-finish sprite that OnDestroy clears. Start creates pages that
 * each hold up to four packs, sizes the scroll content, and scrolls to the page holding
 * ShareClass.Pack. Update restores the coin bar and handles Escape. back fades out and then loads
 * Start2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/*******
 * 
 * 
 * 主题选择界面
 * 
 * ********/
public class theme_pageControl : MonoBehaviour {
	public SceneFadeInOut fIO;
	public GameObject zhepanl;
	public RectTransform rectS;
	public RectTransform cont;
	public Transform page;
	public GameObject speobj;
	static Action ani;


	void Awake()
	{
        
        ReadChapter.packNow(-1);
		ShareClass.zhepanl = zhepanl;
		ShareClass.scen = "Page2";


        string scenspr = string.Format("game-pagefinish-{0}",ShareClass.languageNow);
        theme_pL.finspr = MySprite.GetLanguesprite(scenspr);


    }



	void Start () 
	{


        // The camera's fade component replaces whatever was assigned to fIO.
        fIO = Camera.main.GetComponent<SceneFadeInOut>();
		float py = rectS.rect.height;
		int n;



		float horP = 0;
		scjinbi.single.gameObject.SetActive(false);


        // Pages are counted from Packnum-2 in groups of four. For example, Packnum 12 gives 10
        // packs: pagenum 3 and left 2, so npy=650+2020+220=2890. The leftover then adds a page and
        // 290+360, for 3540.
        int pagenum = (ShareClass.Packnum-2) / 4+1;//纵向
		int left = (ShareClass.Packnum-2) % 4;


        int npy = 650+1010 * (pagenum - 1)+220;
		if (left > 0) {
			pagenum += 1;
			npy += 290+180 * left;

		}

		cont.sizeDelta = new Vector2 (1080, npy);
		for (n=0;n<pagenum;n++) {
			Transform trans = Instantiate (page);
			trans.SetParent (cont);
			trans.localScale = Vector2.one;
			theme_pageP p = trans.GetComponent<theme_pageP> ();
			p.setNum (n);

		}

		if (ShareClass.Pack > 1) {
			
            // For example, Pack 7 gives (5/4)=1, so the offset is 1660. Packs 0 and 1 stay at the
            // top, and the offset is clamped so the view stops at the content's bottom.
            horP = 650 + (1010) * ((ShareClass.Pack - 2) / 4);
		}
		if (horP > npy - py)
        {
            horP = npy - py;
        }

		cont.anchoredPosition = new Vector2(0, horP);

    }

	void Update() {

        if (!speobj.activeSelf && !scjinbi.single.gameObject.activeSelf)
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
        fIO.startFade(() => { PreLoading.instance.loadScene("Start2"); });
    }

    void OnDestroy()
    {
        theme_pL.finspr = null;
    }
}
