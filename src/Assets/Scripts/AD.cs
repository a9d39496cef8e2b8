/*
 * Runs the game's ads on Android through a ConfigUtility client. init sets up the banner, the
 * interstitial and the reward video, and hooks the client's callbacks to boolean flags. Those
 * callbacks only set the flags; two coroutines started in init check them every frame and do the
 * game-side work, such as continuing the level, granting rewards and reporting stats. pauseType is
 * shared state that tells which ad flow is active. configclient exists only after init has run on
 * Android, and players whose "hsales" preference is not 0 get no banner or interstitial.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;


public class AD : MonoBehaviour
{
    /// <summary>
    /// Set in Start to this component, so the last started instance is the one reached through it.
    /// </summary>
    public static AD ad;
    /// <summary>
    /// Holds the result of the last ShowInterstitial(0) call in guangao; ScreenAdjianc clears it
    /// once that interstitial reports it has shown.
    /// </summary>
    public bool loadflag;

    /// <summary>
    /// 2 after guangao requests a level-end interstitial, 1 during a reward video or a resume
    /// interstitial, 0 otherwise; PauseAD switches between 0 and 1 and skips while it is 2.
    /// </summary>
    public int pauseType;
    /// <summary>
    /// True only when the last cache() call found a reward video loaded; jili clears it as soon as
    /// the video is requested.
    /// </summary>
    bool hascash = false;

    /// <summary>
    /// Set on the client's show callback and consumed by ScreenAdjianc on a later frame.
    /// </summary>
    bool screenAdCallbackFlag = false; //幕间广告调起回调

    /// <summary>
    /// Set by the reward-finished and dismiss callbacks; jilijianc clears each one after handling
    /// it.
    /// </summary>
    bool jilizcfinish = false;
    bool rewarddimiss = false;

    /// <summary>
    /// Becomes true only in cache, once a reward video is confirmed loaded; Jcwangluo uses it to
    /// separate plain reachability from a confirmed ad fetch.
    /// </summary>
    bool mynet = false;//false为未知 true为有网

    ConfigUtility.ConfigUtilityClient configclient;
    void Start()
    {
        ad = this;
    }


    /// <summary>
    /// 加载广告
    /// </summary>
    public void init()
    {
        // Android-only client setup. Banner height is picked from screen width in dp, with density
        // = dpi/160: a 1440-pixel screen at 480 dpi is 1440/3 = 480 dp and keeps the 50-high
        // banner, while anything over 800 dp gets the 90-high one.
        if (!ShareClass.IfNotAndroid())
        {
            configclient = new ConfigUtility.ConfigUtilityClient();
          
            float density = Screen.dpi / 160;
            ConfigUtility.ConfigUtilityClient.BannerSize size = ConfigUtility.ConfigUtilityClient.BannerSize.Banner_Height_50;
            int width = (int)(Screen.width / density);
            if (width > 800) //指的是标准尺寸
            {
                size = ConfigUtility.ConfigUtilityClient.BannerSize.Banner_Height_90;
            }
            configclient.setPreferedBannerSize(size);
            configclient.initialize();
        }
        
        // Banner, interstitial and the interstitial polling coroutine are set up only when the
        // purchase flag is 0; the reward video below is set up for every Android player.
        if (PlayerPrefs.GetInt("hsales") == 0) //0 为非购买
        {
            Loadbanner(); //加载横幅

            if (!ShareClass.IfNotAndroid())
            {
                configclient.LoadInterstitial();
                // The show callback only raises a flag, so the follow-up work runs later from
                // ScreenAdjianc.
                configclient.interadListener.OnShow += (sender, e) => { InterstitialAdCallback(); };
                configclient.interadListener.OnClick += interadListener_OnClick;
            }
            StartCoroutine(ScreenAdjianc());
        }
        //加载视屏
        if (!ShareClass.IfNotAndroid())
        {
            configclient.rewardListener.OnFinishWithReward += Instance_OnAdRewarded; //视频完后的回调函数
            configclient.rewardListener.OnDismiss += Instance_OnAdClosed; //视频取消后的回调函数  ， 看完视频后没有点关闭
            configclient.rewardListener.OnClick += rewardListener_OnClick;
            loadRewardVideo();
        }
        // One-off connectivity report, 600 seconds (ten minutes) after init.
        Invoke("Jcwangluo", 600);

        // After this call, jiazaijili reschedules itself every 60 seconds and jilijianc polls the
        // reward flags every frame for the life of this object.
        jiazaijili();
        StartCoroutine("jilijianc");
    }

    void interadListener_OnClick(object sender, EventArgs e)
    {
        // Reports a click on the interstitial, tagged with the current pauseType.
        StasticsReporter.reportFullscreenAdsSkip(pauseType);
    }

    void rewardListener_OnClick(object sender, EventArgs e)
    {
        StasticsReporter.reportVideo(2);
    }

    /// <summary>
    /// Checks every frame for the interstitial show flag. For a level-end ad (pauseType 2) it
    /// clears loadflag and continues the level via startSuccesstor. Every shown interstitial is
    /// reported, and NewCelue.adsTime is stamped with whole seconds since startup.
    /// </summary>
    IEnumerator ScreenAdjianc()
    {
        while (true)
        {
            yield return null;
            if (screenAdCallbackFlag)
            {
                screenAdCallbackFlag = false;
                if (pauseType == 2)
                {
                    {
                        loadflag = false;
                        GameScene.single.startSuccesstor();
                    }
                }
                StasticsReporter.reportFullscreenAds(pauseType);
                NewCelue.adsTime = (int)Time.realtimeSinceStartup;
            }
        }
    }


    /// <summary>
    /// Reports 0 when the device has no network, 2 when it is reachable and a reward video has been
    /// confirmed loaded, and 1 when it is reachable but none has been.
    /// </summary>
    void Jcwangluo()
    {
        int type = 0;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (mynet)
            {
                type = 2;
            }
            else
            {
                type = 1;
            }
        }
        StasticsReporter.reportInternetConnect(type);
    }

    //幕间广告插屏调起回调
    public void InterstitialAdCallback()
    {
        screenAdCallbackFlag = true;
    }
    //视频广告关闭 根据视频广告形式确定关闭的时间
    void Instance_OnAdClosed(object sender, EventArgs e)
    {
        rewarddimiss = true;
    }

    //视频完后回调。 奖励部分写在回调里
    void Instance_OnAdRewarded(object sender, EventArgs e)
    {
        jilizcfinish = true;
        testEvent.Gaevent("激励回调");
    }
    /// <summary>
    /// 加载横幅
    /// </summary>
    public void Loadbanner()
    {
        // No banner for players whose purchase flag is set, or on the device brand that isSony
        // checks for.
        if (PlayerPrefs.GetInt("hsales") != 0 || isSony())
        {
            return;
        }
        if (!ShareClass.IfNotAndroid())
            this.configclient.ShowBanner(0, ConfigUtility.ConfigUtilityClient.BannerPosition.Bottom);
    }
    /// <summary>
    /// 加载视频
    /// </summary>
    void loadRewardVideo()
    {
        configclient.LoadRewardVideo();
    }
    void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            if (!ShareClass.IfNotAndroid())
                this.PauseAD();
        }
    }
    /// <summary>
    /// Off Android this returns false without calling Java; on Android it asks the activity class
    /// for the device brand and compares the result with one exact string.
    /// </summary>
    bool isSony()
    {
        if(ShareClass.IfNotAndroid())
        {
            return false;
        }
        AndroidJavaObject ajc = new AndroidJavaObject("com.renvivex.myfc.MainActivity");
        string result = ajc.Call<string>("getDeviceBrand");
        if (result == "Sony")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 缓存
    /// </summary>
    public void cache()
    {
        if (ShareClass.IfNotAndroid())
        {
            return;
        }
        // If no video is ready, a new load starts and hascash stays false until a later call finds
        // it loaded; jiazaijili repeats this check every minute.
        if (!configclient.IsRewardLoaded())
        {
            loadRewardVideo();
            
            hascash = false;
            testEvent.Gaevent("ADReward fail");
        }
        else
        {
            testEvent.Gaevent("ADReward success");
            hascash = true;
            // mynet is only ever set to true here.
            mynet = true;
        }
        ShareClass.adevent();
    }
    void jiazaijili()
    {
        // jiangli adds one to jilibofangnum for each ordinary reward. Caching stops once the count
        // reaches chelue.freenumb: with a limit of 5, five rewards give 5 < 5, which is false, so
        // the check does nothing.
        int jilinum = PlayerPrefs.GetInt("jilibofangnum");
        if (jilinum < chelue.freenumb)
        {
            cache();
        }
        // Reschedules itself, so the check keeps running every 60 seconds even after the limit is
        // reached.
        Invoke("jiazaijili", 60);
    }
    public bool Hascash(bool ignoreDailyLimit = false)
    {
        // The limit uses the same counter that jiazaijili checks; passing true asks only whether a
        // video is cached.
        if (!ignoreDailyLimit && PlayerPrefs.GetInt("jilibofangnum") >= chelue.freenumb)
        {
            return false;
        }
        return hascash;
    }
    public void SetBannerViewState(bool show)
    {
        configclient.SetBannerVisibility(show);
    }
    public void jili()
    {
        // Cleared before showing, so Hascash reports false until cache finds a fresh video.
        hascash = false;
        pauseType = 1;
        configclient.ShowRewardAd();
        ShareClass.adevent();
    }
    /// <summary>
    /// Checks every frame. A finished video grants the reward, through choujiang.cj.adafter when cj
    /// exists and through jiangli otherwise. A dismissal is handled only on a frame with no pending
    /// reward: it clears the JieShi word state and the double-bonus flag, and calls guan on cj if
    /// it exists.
    /// </summary>
    IEnumerator jilijianc()
    {
        while(true)
        {
            yield return null;
            if(jilizcfinish)
            {
                jilizcfinish = false;
                if (choujiang.cj == null)
                {
                    jiangli();
                }
                else
                {
                    choujiang.cj.adafter();
                }
                StasticsReporter.reportVideo(1);
            }
            else if (rewarddimiss)
            {
                rewarddimiss = false;
                ShareClass.jiliRewardIsJieshi = false;
                ShareClass.needJieShiWord = string.Empty;
                ShareClass.needJieShiWordAlist.Clear();
                ShareClass.isDoubleBonus = false;
                if (choujiang.cj != null)
                {
                    choujiang.cj.guan();
                }
            }
        }
    }
    /// <summary>
    /// Level-end interstitial. Off Android, when NewCelue declines, or when ShowInterstitial(0)
    /// returns false, the level continues at once through startSuccesstor. Otherwise ScreenAdjianc
    /// continues it after the show callback arrives.
    /// </summary>
    public void guangao()
    {
        if (ShareClass.IfNotAndroid())
        {
            GameScene.single.startSuccesstor();
            return;
        }
        if (NewCelue.single.isplayAd())
            {
                pauseType = 2;
                loadflag = configclient.ShowInterstitial(0); //是否可以调用
                if (!loadflag) //不能调用
                {
                    GameScene.single.startSuccesstor();
                }
            }
            else //不能调用
            {
                GameScene.single.startSuccesstor();
            }
    }
    /// <summary>
    /// Runs when the app resumes. It is skipped for purchasers, while a level-end interstitial is
    /// active, and while NewCelue's interval is negative. Otherwise it alternates: from 0 it sets 1
    /// and shows interstitial slot 1, and the next qualifying resume resets to 0 without an ad.
    /// </summary>
    public void PauseAD()
    {
        if(PlayerPrefs.GetInt("hsales") != 0 || pauseType == 2)
        {
            return;
        }
        if (NewCelue.single == null || NewCelue.single.ScreenAdsinterval() < 0)
        {
            return;
        }
        if (pauseType == 0)
        {
            pauseType = 1;
            if (this.configclient != null)
            {
                this.configclient.ShowInterstitial(1);
            }
        }
        else
        {
            pauseType = 0;
        }
    }
    /// <summary>
    /// Grants the reward for a finished video, according to ShareClass flags. An ordinary reward
    /// stores a free-time end, adds one to jilibofangnum and opens jilijiangli. A double bonus adds
    /// coins and clears its flag. A JieShi reward goes ahead only with a non-empty word: it calls
    /// DictionaryBuy.FreeBuy, opens its panel and clears the word state.
    /// </summary>
    void jiangli()
    {
        if(!ShareClass.jiliRewardIsJieshi)
        {
            if (!ShareClass.isDoubleBonus)
            {
                string endtime;
                DateTime now;
                now = DateTime.Now;
                // The end time is stored as text: with freetime 30, a reward at 14:10:00 stores
                // 14:40:00.
                endtime = now.AddMinutes(chelue.freetime).ToString("yyyy-MM-dd HH:mm:ss");
                PlayerPrefs.SetString("Freetime", endtime);
                int jilinum = PlayerPrefs.GetInt("jilibofangnum");
                jilinum += 1;
                PlayerPrefs.SetInt("jilibofangnum", jilinum);
                jilijiangli.Open();
            }
            else
            {
                scjinbi.single.addcoin(ShareClass.DoubleBonusCoins, ShareClass.coinTrans);
                ShareClass.isDoubleBonus = false;
            }
        }
        else
        {
            if(!string.IsNullOrEmpty(ShareClass.needJieShiWord))
            {
                testEvent.Gaevent("解释词奖励回调");
                ShareClass.jiliRewardIsJieshi = false;
                string needWord = ShareClass.needJieShiWord;
                List<int> needPos = ShareClass.needJieShiWordAlist;
                testEvent.Gaevent("解释词" + needWord);
                DictionaryBuy.FreeBuy();
                AfterVideoWatchGetJieShi.Open();
                ShareClass.needJieShiWord = string.Empty;
                ShareClass.needJieShiWordAlist.Clear();
            }
        }
    }
    void OnDestroy()
    {
        // The client is cleaned up only outside the editor, and only if init created it.
        if (!Application.isEditor && configclient != null)
        {
            configclient.CleanUp();
        }
    }
}
