/*
 * Drives the start scene. Awake publishes the overlay panel to ShareClass, sets the shared level
 * index and scene name, and loads this scene's sprites. Start begins loading Game2 with activation
 * held back and queues two more preloads. It then either plays the intro animation at once or, the
 * first time through, runs a fake splash that leads into the same animation. It also subscribes to
 * language, discount, overlay and daily-state events, which OnDestroy removes. play() later either
 * loads Page2 or releases the held Game2 activation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Theme_start : MonoBehaviour
{

	public SceneFadeInOut fIO;

	public GameObject zhepanl;

	public Image su;

	public GameObject sumax;

	public Text sujdText;

	public Image treeimg;

    public Button playbtn;
    public ParticleSystem liziPs;
    public ParticleSystem specialLiziPs;
    public GameObject lizi;
    public GameObject specialLizi;

    public GameObject dailybtnobj;

    public GameObject Taskbtn;

    public GameObject FakerSplash;
    public RectTransform FakerLogo;

    public GameObject Loadidm;
    AsyncOperation async;
    
	void Awake()
	{
		ShareClass.zhepanl = zhepanl;

		
		ShareClass.guan = -1;
		ShareClass.scen="Statr2";
		MySprite.initScenSprite ("theme_shou");
	}
	void Start ()
	{

        tween = DOTween.Sequence();


        // Game2 loads in the background but stays unactivated until play() or afterFadeAni sets
        // allowSceneActivation to true, so entering the game needs no fresh load.
        async = SceneManager.LoadSceneAsync("Game2");
        async.allowSceneActivation = false;

        PreLoading.instance.ScenePreAdd("Setting");
        PreLoading.instance.ScenePreAdd("quit");

        // When the flag is false, the splash plays and the flag is set to true, so any later Start
        // while it stays true skips the splash and animates immediately.
        if (ShareClass.usefadeShowInStartSecne)
        {
            FakerSplash.SetActive(false);
            PlayStartAnimation();
            specialLiziPs.Play();



        }
        else
        {
            ShareClass.usefadeShowInStartSecne = true;

            StartCoroutine(fakerSplashAni());

        }


        ShareClass.changeEvent += languageChange;
        Discount.backevent += Discount_backevent;
        ShareClass.zhepanlEvent += zhenpset;
        ShareClass.dailyStateEvent += ShareClass_dailyStateEvent;
        // Called once directly so the daily button matches the current state before any event
        // fires.
        ShareClass_dailyStateEvent();


        // Besides sprites, this also refreshes the progress text and the task button.
        languageChange();

        // The three popup checks short-circuit. Discount is checked only when both
        // finishtishi.open and LevelSpecial.Open return false, and LevelSpecial.Open is not called
        // if finishtishi.open returns true.
        if (!finishtishi.open () && !LevelSpecial.Open()) {
			Discount.Isopen () ;
		}

    }

    IEnumerator Preload()
    {
        async = SceneManager.LoadSceneAsync("Game2");
        async.allowSceneActivation = false;
        yield return null;

        PreLoading.instance.ScenePreAdd("Setting");
        PreLoading.instance.ScenePreAdd("quit");
    }

    private void ShareClass_dailyStateEvent()
    {
        // The daily button needs three things: a saved DAILYDATE key, language 0 and DailyGame
        // set. Its "ying" child is switched on when haveCoinmonth is true, but this method never
        // switches it off.
        if (PlayerPrefs.HasKey(ShareClass.DAILYDATE) && ShareClass.languageNow == 0 && ShareClass.DailyGame)
        {
            dailybtnobj.SetActive(true);

            if (DailySave.haveCoinmonth())
            {
                GameObject yinImg = dailybtnobj.transform.Find("ying").gameObject;
                yinImg.SetActive(true);
            }
        }
        else
        {
            dailybtnobj.SetActive(false);
        }
    }

    void zhenpset(bool flag)
	{
		lizi.SetActive (!flag);
	}

	void Discount_backevent ()
	{
		// When the discount popup goes back, WeekendYd opens only if gengxpanl.gxts returns false.
		if (!gengxpanl.gxts()) {
			WeekendYd.open () ;
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// On resuming from pause, the discount check runs unless AD.ad.pauseType equals 1.
		if (!pauseStatus && AD.ad.pauseType!=1) { 
			Discount.Isopen () ;
		}
	}

	void SunumRefresh ()
	{
        int sunum = suye.lznum;
        int snum = suye.lnum;
        // Growth stage 19 shows "MAX". Otherwise the text reads lnum/lznum; for example, 3 and 10
        // give "3/10".
        if (suye.GetGrownum == 19)
        {
            sujdText.text = "MAX";
            sumax.SetActive(true);
        }
        else
        {
            sujdText.text = string.Format("{0}/{1}", snum, sunum);
            sumax.SetActive(false);
        }


        Sprite s = suye.Growsprite();
       
        su.sprite = s;
    }



    void Update () {
        // Escape first closes the current popup through tyback, and opens the quit panel only when
        // no popup is showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
            }
            else
            {
                quitPanl.open();
            }
        }
    }




  

    #region 开屏动画
    public void PlayStartAnimation()
    {
        StartCoroutine(titleshow());
    }


    /// <summary>
    /// Starts the intro chain. After one frame, treeshow starts and the title pulses to 1.2 and
    /// back. treeshow waits 0.2 s, starts playBtnshow, grows the tree and then plays liziPs.
    /// playBtnshow waits 0.2 s, grows the daily button if it is active, and grows the play button,
    /// whose completion slides in the side buttons.
    /// </summary>
    IEnumerator titleshow()
    {
        
        yield return null;


        StartCoroutine(treeshow());

        title.transform.DOScale(1.2f,0.3f).OnComplete(delegate {
            title.transform.DOScale(1f, 0.3f);
        });


    }

    IEnumerator treeshow()
    {
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(playBtnshow());
        tree.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack).OnComplete(delegate {
            liziPs.Play();
            
        });

    }


    IEnumerator poptanchuang()
    {
        yield return new WaitForEndOfFrame();


        if (!finishtishi.open () && !LevelSpecial.Open()) {
			Discount.Isopen () ;
		}
       

	}

    IEnumerator playBtnshow()
    {
        yield return new WaitForSeconds(0.2f);
        if (dailyBtn.gameObject.activeSelf)
        {
            StartCoroutine(dailyBtnshow());
        }

        playBtn.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack).OnComplete(delegate {
            otherBtnsAni();
        });

    }

    IEnumerator dailyBtnshow()
    {
        yield return new WaitForSeconds(0.2f);
        dailyBtn.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack).OnComplete(delegate {
        });


       
    }


    public void otherBtnsAni()
    {

        // Each side button slides horizontally over 0.3 s to anchored X 0, 86 or -86.
        suyebtn.DOAnchorPosX(0, 0.3f);
        jinbiscbtn.DOAnchorPosX(0, 0.3f);
        taskbtn.DOAnchorPosX(86, 0.3f);
        settingbtn.DOAnchorPosX(86, 0.3f);
        specialbtn.DOAnchorPosX(-86, 0.3f);
        fbbtn.DOAnchorPosX(-86, 0.3f);





    }

    IEnumerator otherBtnAnimation()
    {
        yield return new WaitForSeconds(0.2f);

        suyebtn.DOAnchorPosX(0, 0.3f);
        jinbiscbtn.DOAnchorPosX(0, 0.3f);
        taskbtn.DOAnchorPosX(86, 0.3f);
        settingbtn.DOAnchorPosX(86, 0.3f);
        specialbtn.DOAnchorPosX(-86, 0.3f);
        fbbtn.DOAnchorPosX(-86, 0.3f);
    }
    #endregion


    public Transform title;
    public Transform tree;
    public Transform playBtn;
    public Transform dailyBtn;

    DG.Tweening.Sequence tween;



    public RectTransform suyebtn;
    public RectTransform jinbiscbtn;
    public RectTransform settingbtn;
    public RectTransform taskbtn;
    public RectTransform specialbtn;
    public RectTransform fbbtn;

    public void play()
	{
		PlaySound.Psound.playsound (0);
        // ReadChapter.read() runs before the check. If isfinishPlay is true, Page2 loads through
        // PreLoading; otherwise the preloaded Game2 is released.
        ReadChapter.read();
        if (Generalfunction.instance.isfinishPlay())
        {
            PreLoading.instance.loadScene("Page2");
        }
        else
        {
            PreLoading.instance.SceneAsync();
            async.allowSceneActivation = true;
        }
	}


    public void afterFadeAni()
    {
        async.allowSceneActivation = true;
    }


    #region 


    IEnumerator fakerSplashAni()
    {
        // The splash shows for at least 2.5 s. Then the loading indicator hides and the logo moves
        // up to anchored Y 630 over 0.5 s. On completion the title is set to 0.9 scale, the splash
        // hides and the intro animation starts.
        yield return new WaitForSeconds(2.5f);
        yield return async.isDone;


        Loadidm.SetActive(false);
        FakerLogo.DOAnchorPosY(630, 0.5f).OnUpdate(delegate
        {
            FakerLogo.DOScale(0.9f, 1);
        }).OnComplete(delegate
        {
            title.localScale = Vector3.one * 0.9f;
            FakerSplash.SetActive(false);
            PlayStartAnimation();



        });

    }
    #endregion

    public void languageChange()
	{



		// Sprite names carry the language index; for example, language 2 gives "shouye-huabu-2"
		// and "shouye-play2-0". The highlighted state uses the -0 sprite, while pressed and
		// disabled both use the -1 sprite.
		string scenspr = string.Format ("shouye-huabu-{0}",ShareClass.languageNow);
		treeimg.sprite= MySprite.GetScenSprite (scenspr);

		scenspr = string.Format ("shouye-play{0}-0",ShareClass.languageNow);
		playbtn.GetComponent<Image> ().sprite = MySprite.GetScenSprite (scenspr);

        SpriteState ss = new SpriteState();
        ss.highlightedSprite = MySprite.GetScenSprite(scenspr);
		scenspr = string.Format ("shouye-play{0}-1",ShareClass.languageNow);
        ss.pressedSprite = MySprite.GetScenSprite(scenspr);
        ss.disabledSprite = MySprite.GetScenSprite(scenspr);

        playbtn.spriteState = ss;
        SunumRefresh ();



        NewCelue.IsDailychallenge();

        // The task button is switched off first and then on only for language 0. When it was
        // already active, this makes it pass through disable and enable again.
        Taskbtn.SetActive(false) ;
		Taskbtn.SetActive(ShareClass.languageNow==0);
	}



	void OnDestroy()
	{
		ShareClass.changeEvent -= languageChange;
		ShareClass.zhepanlEvent -= zhenpset;
		Discount.backevent -= Discount_backevent;
        ShareClass.dailyStateEvent -= ShareClass_dailyStateEvent;
    }
	public void setbtn()
	{
		SettingP.Opentn("Setting");
    }
	public void testS()
	{
        PlaySound.Psound.testSound();
	}
}
/// <summary>
/// Builds one sequence: the title, then the tree (which plays Ps on completion), then the play
/// button. If the daily button is active, a 0.5 s gap and the daily button follow. SetDelay(5)
/// holds the whole sequence back 5 s. The sequence is created in Start, so PlayStartAnimation needs
/// Start to have run first.
/// </summary>
public class Theme_startAniControl : MonoBehaviour
{


    public Transform title;
    public Transform tree;
    public Transform playBtn;
    public Transform dailyBtn;
    public ParticleSystem Ps;
    void Start()
    {
        tween = DOTween.Sequence();
    }


    // Update is called once per frame
    void Update()
    {

    }



    DG.Tweening.Sequence tween;
    public void PlayStartAnimation()
    {

        Tweener title_Tween = title.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
        tween.Append(title_Tween);
        Tweener theme_Tween = tree.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack).OnComplete(delegate {
            Ps.Play();
        });
        tween.Append(theme_Tween);
        Tweener btn_Tween = playBtn.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
        tween.Append(btn_Tween);


        if (dailyBtn.gameObject.activeSelf)
        {
            Tweener dailybtn_Tween = dailyBtn.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
            tween.AppendInterval(0.5f);//中间间隔0.5秒
            tween.Append(dailybtn_Tween);
        }

        tween.SetDelay(5);//5秒之后，才执行动画
    }
}
