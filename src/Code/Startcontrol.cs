/*
 * Drives the start screen. It preloads the Game scene with activation held back, and it keeps the
 * growth image, the daily button and the task button in step with shared static events. On play it
 * either releases the preloaded scene or loads another one. Every handler subscribed in Start must
 * be removed in OnDestroy, because the events are static and would otherwise keep calling into
 * this destroyed object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Startcontrol : MonoBehaviour
{
    public Image su;
    public Image suying;
	public GameObject zhepanl;
    public GameObject suMax;
    public GameObject lizi;
	public GameObject dailybtnobj;
    public GameObject Taskbtn;

    private AsyncOperation async;
    void Awake()
    {
		ShareClass.zhepanl = zhepanl;
		ShareClass.scen = "Start";
        ShareClass.guan = -1;
    }

    IEnumerator Preload()
    {
        // Loading starts at once, but the scene is not switched to until play sets
        // allowSceneActivation.
        async = SceneManager.LoadSceneAsync("Game");
        async.allowSceneActivation = false;

        yield return null;
        PreLoading.instance.ScenePreAdd("Setting");
        PreLoading.instance.ScenePreAdd("quit");
    }

    void Start()
    {
        ShareClass.usefadeShowInStartSecne = true;
        Discount.backevent += Discount_backevent;
        ShareClass.changeEvent += ShareClass_changeEvent;
        ShareClass.zhepanlEvent+= new ActiveSet(zhenpset);
        ShareClass.dailyStateEvent += ShareClass_dailyStateEvent;
        // Both handlers are called once directly, so the buttons match the current state before
        // any event fires.
        ShareClass_dailyStateEvent();
        ShareClass_changeEvent();
        // The discount popup is tried only when neither of the other two start-up popups opened.
        if (!finishtishi.open()&&!LevelSpecial.Open())
			Discount.Isopen();
		StartCoroutine(Preload());
	}
    private void ShareClass_dailyStateEvent()
    {
        // The daily button needs a stored daily date, language 0 and DailyGame all at once. Its
        // yingobj child is switched on only while some month still holds coin entries.
        if (PlayerPrefs.HasKey(ShareClass.DAILYDATE) && ShareClass.languageNow == 0 &&ShareClass.DailyGame )
        {
            dailybtnobj.SetActive(true);
            if (DailySave.haveCoinmonth())
            {
                GameObject yinobj = dailybtnobj.transform.Find("yingobj").gameObject;
                yinobj.SetActive(true);
            }
        }
        else
        {
            dailybtnobj.SetActive(false);
        }
    }
    private void zhenpset(bool flag)
    {
        // The particle object is hidden while the flag is true and shown again when it turns
        // false.
        lizi.SetActive(!flag);
    }

    private void Discount_backevent()
    {
        gengxpanl.gxts();
    }

    private void ShareClass_changeEvent()
    {
        Sprite spr = suye.Growsprite();
        su.sprite = spr;
        suying.sprite = spr;

        // The full-growth marker appears only at a grow count of 19.
        if (suye.GetGrownum == 19)
        {
            suMax.SetActive(true);
        }
        else
        {
            suMax.SetActive(false);
        }
        Taskbtn.SetActive(false);
        Taskbtn.SetActive(ShareClass.languageNow == 0);
        NewCelue.IsDailychallenge();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape first closes the current popup, and only with no popup open does it open the
            // quit panel.
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
                return;
            }
            quitPanl.open();
        }
    }

    public void play()
    {
        PlaySound.Psound.playsound(0);
        ReadChapter.read();
        // When isfinishPlay is true, the preloaded Game scene is left inactive and Page is loaded
        // instead.
        if (Generalfunction.instance.isfinishPlay())
        {
            PreLoading.instance.loadScene("Page");
        }
        else
        {
            PreLoading.instance.SceneAsync();
            async.allowSceneActivation = true;
        }
    }
   
    public void setbtn()
    {
        SettingP.Opentn("Setting");
    }

	void OnApplicationPause(bool pauseStatus)
	{
		// On resume, the discount popup is offered unless the pause came with pauseType 1.
		if (!pauseStatus)
		{
			if (AD.ad.pauseType != 1)
			{
				Discount.Isopen();
			}
		}
	}

    void OnDestroy()
    {
        ShareClass.changeEvent -= ShareClass_changeEvent;
        ShareClass.zhepanlEvent-= new ActiveSet(zhenpset);
        Discount.backevent -= Discount_backevent;
        ShareClass.dailyStateEvent -= ShareClass_dailyStateEvent;
    }
}
