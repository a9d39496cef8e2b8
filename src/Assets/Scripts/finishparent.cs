/*
 * Runs the level-complete popup. On Start, sucaction picks the title art and button text from the
 * static levelCflag and pageFflag flags and sets the reward step from the level index. The
 * successator coroutine then plays the reveal tweens, chapter progress, reward counts and gift
 * box, and finally unlocks the next button. next advances ShareClass.guan and either loads a start
 * scene or calls backAction, and the callback override may open Daily before resetting both flags.
 * Timing is chained through a float passed by ref, so each step adds its own length to the delay
 * of the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Builds on the tanchuang popup base: it overrides callback and tyback, and subclasses may replace
/// sucaction and Pagefinish.
/// </summary>
public class finishparent : tanchuang
{
	public Image Treeimage;
	public Text BonusNumtext;
	public Text suyenumText;
	public Transform suyeaddP;
	public Transform BonusaddP;
	public GameObject successlizi,successlizi1;
	public Transform nextbtn;
	public Transform nextbtnAndRewardbtn;
	public Button VedioBtn;
	public Text nextT;
	/// <summary>
	/// Both flags are static, so they outlive this instance; they are read when the popup starts
	/// and are cleared together in callback.
	/// </summary>
	public static bool levelCflag = false;//最后一关
	public static bool pageFflag = false;//完成一页
	/// <summary>
	/// Set by initNum, shown as "+n", passed to jindu and suyeM, and it lengthens the timeline by
	/// 0.1 s per unit.
	/// </summary>
	int suyadd;
	public Text AgainText;
	public Image titlebj;
	public Sprite[] titlebjSpr;
	public Image title;
	public GameObject luckyw;
	/// <summary>
	/// Stays false until the next button's scale-in completes, so next, luckopen and tyback ignore
	/// input before then.
	/// </summary>
	bool nextflag = false;
	public Text chapterText;
	public Transform chapterPanl;
	public Image jinduim;
	public Sprite[] jinduspr;
	public Sprite giftSpr;
	public GameObject jinduBar;//中期隐藏
	public GameObject GropuAdd;//中期隐藏
	/// <summary>
	/// Filled in Pagegift and reused by watchDoubleBonusVideo; it stays 0 when levelCflag is false,
	/// because Pagegift never runs.
	/// </summary>
	int lastPageGetcoins;
	void Start()
	{
		// sucaction must run first, since it sets suyadd and the starting tree sprite that the
		// coroutine uses.
		this.sucaction ();
		StartCoroutine (this.successator ());
	}
	public static void Open()
	{
		tanchuang.CreatPrefabsForName("finishpanl", 0, true);
	}
    public virtual void sucaction()
    {
		AD.ad.pauseType = 0;
		// On the last level index the page flag is cleared here, so the chapter title, the page
		// coins in next and Pagefinish do not apply.
		if (ShareClass.guan == (ShareClass.Guannum - 1)) {
			pageFflag = false;
		}

		initNum ();
		Treeimage.sprite = suye.Growsprite ();
		// 100/255 gives the overlay about 39% opacity.
		ShareClass.zhepanl.GetComponent<Image> ().color = new Color (0, 0, 0, 100f / 255f);
		//title
		string titname = "game-finishtitle0-" + ShareClass.languageNow;
		nextT.text = Language.LanguageService.Instance.GetStringByKey ("Next", "");
		// The chapter variant (sprite index 1 and the "Chapter" key) needs both flags; otherwise
		// the title0 art and "Next" text stay.
		if (levelCflag&&pageFflag)
		{
			titname = "game-finishtitle1-" + ShareClass.languageNow;
			titlebj.sprite = titlebjSpr[1];
			nextT.text = Language.LanguageService.Instance.GetStringByKey ("Chapter", "");
		}
		title.sprite = MySprite.GetLanguesprite(titname);
    }
	public void luckopen()
	{
		if (!nextflag)
		{
			return;
		}
		successlizi.SetActive (false);
		successlizi1.SetActive (false);
		LuckyWheel.Open ();
	}
	public void next()
	{
		if (!nextflag) {
			return;
		}
		PlaySound.Psound.playsound(0);
		// Advances only while below the saved FINISHNUM count: guan 4 with FINISHNUM 5 becomes 5,
		// but guan 5 stays at 5.
		if (ShareClass.guan < PlayerPrefs.GetInt (ShareClass.FINISHNUM)) {
			ShareClass.guan++;
		}
		if (pageFflag) {
			scjinbi.single.AddFast ();
		}
		//开始界面
		if (ShareClass.guan >= ShareClass.Guannum) {
			// Past the last level, theme 0 loads "Start" and any other theme loads "Start2",
			// without closing the popup through backAction.
			if (ShareClass.Theme == 0) {
				PreLoading.instance.loadScene ("Start");
			} else {
				PreLoading.instance.loadScene ("Start2");
			}

			return;
		}

		successlizi1.SetActive (false);
		successlizi.SetActive (false);
		backAction(this.transform, 0);

	}
	protected override void callback ()
	{
		ShareClass.zhepanlset (false);
		GameScene.single.sucClear ();
		// Daily needs dailytype of at least 1, no open popup and no pending rate prompt; when
		// dayanz returns 0 it also needs more than 3 finished levels and calls Special first.
		if (Daily.dailytype >=1 && !tanchuang.ishaveNowPopup() && !rate.willrate) {
			if (chelue.dayanz () == 0) {
				if (PlayerPrefs.GetInt (ShareClass.FINISHNUM) > 3) {
					Special.single.isSpecial ();
					Daily.Open ();
				}
			} else {
				Daily.Open ();
			}
		}

		pageFflag = false;
		levelCflag  = false;
	}
    //初始化
    void initNum()
    {
        int ninum = ShareClass.guan;

        // Tiers by level index: guan 40 gives 4 and guan 500 gives 8; negative values fall into
        // the first branch.
        if (ninum < 10)
        {
            suyadd = 2;
        }
        else if (ninum >= 10 && ninum < 35)
        {
            suyadd = 3;
        }
        else if (ninum >= 35 && ninum < 195)
        {
            suyadd = 4;
        }
        else if (ninum >= 195 && ninum < 435)
        {
            suyadd = 6;
        }
        else if (ninum >= 435 && ninum < 955)
        {
            suyadd = 8;
        }
        else if (ninum >= 955)
        {
            suyadd = 10;
        }

    }
	public IEnumerator successator()
	{
		yield return new WaitForSeconds (0.3f);
		PlaySound.Psound.playsound (3);
		titlebj.transform.DOScale (1, 0.3f).SetEase (Ease.OutBack);
		Treeimage.transform.parent.DOScale (1, 0.3f).SetEase (Ease.OutBack);
		float time = 0.3f;
		// Only the levelCflag path shows reward counts and runs Pagegift, whose return value
		// replaces the default 0.3 s.
		if (levelCflag) {
			suyenumText.transform.parent.DOScale (1, 0.3f).SetEase (Ease.OutBack);
			suyenumText.text = "+" + suyadd.ToString ();
			if (Epanl.Ewnum > 0) {
				BonusNumtext.transform.parent.gameObject.SetActive (true);
				BonusNumtext.transform.parent.DOScale (1, 0.3f).SetEase (Ease.OutBack);
				int totalBonuscoin = Etextps.total;
				BonusNumtext.text = "+" + totalBonuscoin.ToString ();
			}
			yield return new WaitForSeconds (0.3f);
			time=Pagegift ();
		} else {
			AgainText.DOFade (1,0.3f).SetDelay(0.6f);
		}

		bool isRewardVidoeLoadFinish=false;
		// In the editor the reward video counts as loaded.
		if (Application.isEditor) {
			isRewardVidoeLoadFinish = true;
		} else {
			isRewardVidoeLoadFinish = AD.ad.Hascash (false);
		}

		float delaytime = time;
		// The button delay is a fixed 2 seconds; the computed time only sets the delay for luckyw.
		delaytime = 2;
		if (levelCflag && isRewardVidoeLoadFinish&&pageFflag) {
			nextbtnAndRewardbtn.DOScale (1, 0.3f).SetEase (Ease.OutBack).SetDelay (delaytime).OnComplete (() => {
				nextflag=true;
			});
		} else {
				nextbtn.DOScale (1, 0.3f).SetEase (Ease.OutBack).SetDelay (delaytime).OnComplete (() => {
					nextflag=true;
				});

		}

		if (luckyw.activeSelf) {
			float tempscale = 0.8f;
			// luckyw scales to 1 under theme 0 and to 0.8 otherwise.
			if (ShareClass.Theme == 0) {
				tempscale = 1f;
			}
			luckyw.transform.DOScale (tempscale, 0.3f).SetEase (Ease.OutBack).SetDelay (time);
		}

		bool growc = suye.Growchange ();//判断参数自然加1
		// Growth fades the tree out over 2 s, swaps the sprite, then squashes it 1.1, 0.9, 1 in
		// 0.3 s steps (3.2 s in all) before switching effects and calling added.
		if (growc) {
			successlizi1.SetActive (false);
			this.Treeimage.DOFade (0, 2);
			yield return new WaitForSeconds (2);
			Treeimage.sprite = suye.Growsprite ();
			this.Treeimage.DOFade (1, 0.3f);
			yield return new WaitForSeconds (0.3f);
			this.Treeimage.transform.DOScaleY (1.1f, 0.3f);
			yield return new WaitForSeconds (0.3f);
			this.Treeimage.transform.DOScaleY (0.9f, 0.3f);
			yield return new WaitForSeconds (0.3f);
			this.Treeimage.transform.DOScaleY (1f, 0.3f);
			yield return new WaitForSeconds (0.3f);
			successlizi.SetActive (false);
			successlizi1.SetActive (true);
			jindu.single.added ();
		}
	}
	//通关计进度
	float Pagegift()
	{
		float time = 0f;
		// The two ints are used as count and total; the previous pack is read when a page has
		// finished.
		int[] progress = (int[])ReadChapter.packProgress(pageFflag?ShareClass.Pack-1:ShareClass.Pack);
		string str = Language.LanguageService.Instance.GetStringByKey ("Chapter", "");
		// Shows count minus one first. For progress {3,5}, step is 0.2 and the fill starts at 0.4,
		// then tweens to 0.6 while the text moves from 2/5 to 3/5.
		chapterText.text = string.Format ("{0} {1}/{2}",str,progress[0]-1,progress[1]);
		float step = 1f / progress [1];
		jinduim.fillAmount = step * (progress [0]-1);
		chapterPanl.DOScale (1, 0.3f);
		time = 0.5f;

		// A finished page in a non-zero theme runs Pagefinish and pushes the start time from 0.5 s
		// to 1.2 s.
		if (ShareClass.Theme != 0&&pageFflag) {
			Pagefinish (0.3f);
			time = 1.2f;
		}
		//suye
		SuyeAddAction (ref time);
		//bonus coin
		addBonuscoin (ref time);
		time +=0.5f;

		// The fill starts once every earlier step's time has passed, using jinduspr[0] while it
		// moves and jinduspr[1] when it ends.
		DOTween.To (() => jinduim.fillAmount, x => jinduim.fillAmount = x, progress [0] * step, 0.8f).SetDelay(time).OnStart(()=>{
			jinduim.sprite=jinduspr[0];
			chapterText.text = string.Format ("{0} {1}/{2}",str,progress[0],progress[1]);
		}).OnComplete(()=>{
			jinduim.sprite=jinduspr[1];
		});
		time = time + 0.8f;
		//gift
		bool packageflag = progress [0] == progress [1];

		lastPageGetcoins = NewCelue.single.GetPackageReward ();
		giftbox (packageflag, ref time);
		Transform box = chapterPanl.transform.Find ("box");
		if (packageflag) {
			Transform cointran = box.Find ("coin");
			// giftbox has already added 2.1 s, so the coins spawn 0.7 s after that point.
			scjinbi.single.addcoin (lastPageGetcoins, cointran, time+0.7f, false);

			time += 1.3f;
		} else {
			time+=0.5f;
		}
		return time;
	}
	//礼盒
	void giftbox(bool packDone, ref float time)
	{
		Transform box = chapterPanl.transform.Find ("box");
		// Three squash steps always play; a full chapter appends the opening animation.
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (box.DOScaleY (0.5f, 0.2f));
		mySequence.Append (box.DOScaleY (0.43f, 0.2f));
		mySequence.Append (box.DOScaleY (0.47f, 0.2f));
		if (packDone) {
			// Non-zero themes fade jinduBar and GropuAdd to 0, jump the box to (0,-100), swell it,
			// swap in giftSpr and raise the coin label.
			if (ShareClass.Theme != 0) {
				CanvasGroup jbimg= jinduBar.GetComponent<CanvasGroup> ();
				CanvasGroup Gimg= GropuAdd.GetComponent<CanvasGroup> ();
				Tween hideTopui =
					DOTween.To (()=>jbimg.alpha,x=>jbimg.alpha=x,0 ,1).OnUpdate (()=>{
						DOTween.To(()=>Gimg.alpha,x=>Gimg.alpha=x,0 ,1);
				});

				mySequence.Append (hideTopui);
				Tween olt = box.DOLocalJump (new Vector3 (0, -100, 0), 180, 1, 0.6f).OnUpdate(()=>{
					box.DOScale(new Vector3(0.88f,0.88f,1),0.6f);
				}).OnComplete (
					        () => {
						box.DOScaleX (1.1f, 0.5f).OnUpdate (() => {
							box.DOScaleY (0.75f, 0.5f);

						}).OnComplete (() => {
							Image boximg = box.GetComponent<Image> ();
							boximg.sprite = giftSpr;
							box.DOScaleX (0.88f, 0.5f).OnUpdate (() => {
								box.DOScaleY (0.88f, 0.4f);
							}).OnComplete (() => {
								// jintiao coin
								Transform cointran = chapterPanl.transform.Find ("coin");
								Text cointext = cointran.Find ("Text").GetComponent<Text> ();

								cointext.text = string.Format ("+{0}", lastPageGetcoins);
								cointran.gameObject.SetActive (true);
								float peY = cointran.GetComponent<RectTransform> ().anchoredPosition.y;
								float peX = cointran.GetComponent<RectTransform> ().anchoredPosition.x;
								CanvasGroup canvanroup = cointran.GetComponent<CanvasGroup> ();
								Tween fadeFin =
									DOTween.To (() => canvanroup.alpha, x => canvanroup.alpha = x, 1, 1).
										OnUpdate (() => {
											// The offset follows alpha: at alpha 0.5 the label
											// sits 15 units above its start.
											cointran.GetComponent<RectTransform> ().anchoredPosition 
										= new Vector2 (peX, peY + 30 * canvanroup.alpha);
										});
							});
						});
					});
				
					
				
				mySequence.Append (olt);
			} else {

				// Theme 0 squashes the box, swaps in giftSpr on the way, then raises the coin
				// label 20 units as it fades in.
				mySequence.Append ( box.DOScaleY (0.4f, 0.4f).OnComplete (() => {
					Image boximg = box.GetComponent<Image> ();
					boximg.sprite = giftSpr;
				}));

				mySequence.Append ( box.DOScaleY (0.6f, 0.3f));
				mySequence.Append ( box.DOScaleY (0.47f, 0.3f).OnComplete (() => {

					// jintiao coin

					Transform cointran = chapterPanl.transform.Find ("coin");
					cointran.gameObject.SetActive (true);
					float peY = cointran.GetComponent<RectTransform> ().anchoredPosition.y;
					float peX = cointran.GetComponent<RectTransform> ().anchoredPosition.x;
					CanvasGroup canvanroup = cointran.GetComponent<CanvasGroup> ();
					Tween fadeFin =
						DOTween.To (() => canvanroup.alpha, x => canvanroup.alpha = x, 1, 1).
							OnUpdate (() => {
						cointran.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (peX, peY+20 * canvanroup.alpha);
					});
					Text cointext = cointran.Find ("Text").GetComponent<Text> ();

					cointext.text = string.Format ("+ {0}", lastPageGetcoins);
				}));
			}
		}
		// The sequence starts 0.2 s before the passed time, and the additions below cover its
		// length.
		mySequence.SetDelay (time-0.2f);
    

		if (packDone) {
			time += 2.1f;
		} else {
			time += 0.6f;
		}
	}
    //进度
	void SuyeAddAction(ref float time)
	{
		// jindu starts 0.5 s after suyeM; with suyadd 4 the time advances by 0.9 s.
		jindu.single.add (suyadd, time+0.5f);
		suyeM.single.addsuye (suyadd,suyeaddP,time);
		time = time +0.5f+ suyadd * 0.1f;
    }
    //体力+Bonus coin
    void addBonuscoin(ref float time)
    {
        // Bonus coins appear only when Ewnum is positive; 20 coins add 2.5 s.
        if (Epanl.Ewnum > 0)
        {
            int totalBonuscoin = Etextps.total;
            scjinbi.single.addcoin(totalBonuscoin, BonusaddP, time);
            time = totalBonuscoin * 0.1f + 0.5f+time;
        }
    }

	/// <summary>
	/// Empty hook; Pagegift calls it with 0.3 for finished pages in non-zero themes.
	/// </summary>
	protected virtual void Pagefinish(float time)
	{

	}
	void OnEnable()
	{
		// Registers this instance as the current popup each time it is enabled.
		tanchuang.nowPopup = this;
	}


    public override void tyback()
    {
		base.tyback ();
		// After the base handling, it acts like pressing next, but only once the button is shown.
		if (nextflag) {
			this.next ();
		}
    }

	public void watchDoubleBonusVideo()
	{
		// The editor grants the doubled coins at once without an ad, spawning them from the box
		// coin.
		if (Application.isEditor) {
			scjinbi.single.AddFast ();
			ShareClass.scjbSetposition (true);
			this.VedioBtn.interactable = false;
			ShareClass.DoubleBonusCoins = lastPageGetcoins;
			Transform box = chapterPanl.transform.Find ("box");
			Transform cointran = box.Find ("coin");
			scjinbi.single.addcoin (lastPageGetcoins, cointran, 0, false);
			return;
		}

		// On device nothing happens unless a video is cached; the coin amount and target are
		// stored in static ShareClass fields instead of being granted here.
		if (AD.ad.Hascash (false)) {
			scjinbi.single.AddFast ();
			ShareClass.scjbSetposition (true);
			ShareClass.isDoubleBonus = true;
			ShareClass.DoubleBonusCoins = lastPageGetcoins;
			Transform box = chapterPanl.transform.Find ("box");
			Transform cointran = box.Find ("coin");
			ShareClass.coinTrans = cointran;
			this.VedioBtn.interactable = false;
			AD.ad.jili ();
		}
	}

}
