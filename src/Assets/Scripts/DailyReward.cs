/*
 * Drives the monthly star bonus panel. init sums the month's stars, sizes the progress bar and
 * marks the four milestones in c. It also starts pulsing and glowing for milestones in m.Getxing,
 * whose coins are still to collect. The jibxians popup shows one milestone's coins: zhank moves
 * and animates it, and getCoin pays out, removes that milestone from Getxing and saves.
 * IshaveCoinCollect then offers the next pending milestone through selsetnum, or calls CoinGetfun
 * when none remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyReward : MonoBehaviour
{
    public Text title, sectitle;
	public RectTransform jindu;
	public Transform[] jinb;
	public Image jibxians;
	public Sprite[] jbpanspri;
	public Color Tclolr;
	public Text jbText;
	public Sprite[] jinduSpr;
	public float mackS;
	private int finishS;
	public Text xtext;
	private MonthBean m;
	/// <summary>
	/// Star thresholds for the four milestones; coinarr holds the coins paid at each one.
	/// </summary>
	public static int[] c = new int[] { 6, 15, 25, 50 };
	int[] coinarr = new int[] { 30, 40, 50, 80 };
	private bool btnflag;
	public Transform jibiyun;
	public List<Image> jibiyunarr = new List<Image>();
	public List<Image> jibiyunnow = new List<Image>();

	public static DelSendMsg CoinGetfun;
	private RewardYd ryd;
    private Sequence mysqu;
   private int Pnum = -1;
    private int selsetnum = -1;
    public void init(string mstr)
    {
		if (ShareClass.Theme == 0)
		{
			finishS = 800;
		}
		else
		{
			finishS = 760;
		}

		m = DailySave.GetCurrentMonth;
		int allstart = 0;
		int now = 0;
		int startnum = m.Days.Count;
		for (int i = 0; i < startnum; i++)
		{
			allstart += m.Days[i].xing;
		}
		xtext.text = allstart.ToString();

		Vector2 jinduV = jindu.sizeDelta;
        jinduV.x = allstart * mackS;
        // Each reached threshold adds a fixed offset to the per-star width. With 20 stars and
        // mackS 10, the bar is 200 + 160 = 360 wide and now is 2. With 50 or more stars it is set
        // to finishS.
        if (allstart >= 50)
        {
			jinduV.x = finishS;
			now = 4;
        }
        else if (allstart >= 25)
        {
            jinduV.x = jinduV.x + 240;
			now = 3;
		}
        else if (allstart >= 15)
        {
            jinduV.x = jinduV.x + 160;
			now = 2;
        }
        else if (allstart >= 6)
        {
            jinduV.x = jinduV.x + 80;
			now = 1;
        }

        jindu.sizeDelta = jinduV;
		//==================文字
		title.text = mstr.ToUpper() + " BONUS";
		sectitle.text = string.Format("Collect  stars to win the bonus of {0}.", mstr);
		//======进度新背景
		StartCoroutine(IshaveCoinCollect());

		bool tf = true;
		if (DailySave.GetCurrent != DailySave.Getnow)
		{
			tf = false;
		}
		Image jinduImage = jindu.GetComponent<Image>();
		if (tf)
		{
			jinduImage.sprite = jinduSpr[1];
		}
		else
		{
			jinduImage.sprite = jinduSpr[0];
		}
		//======进度文字
		for (int i = 0; i < 4; i++)
        {
			if (i < now && !m.Getxing.Contains(i) && now > 0)
			{
				jinb[i].Find("gou").GetComponent<Image>().fillAmount = 1;
				jinb[i].Find("Text").gameObject.SetActive(false);
			}
			else
			{
				jinb[i].Find("gou").GetComponent<Image>().fillAmount = 0;
				if (m.Getxing.Contains(i))
				{
					tf = true;
				}
				else if (i == now && tf == true)
				{
					tf = true;
					jinb[i].Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", allstart, c[i]);
				}
				else
				{
                    tf = false;
				}
				jinb[i].Find("Text").gameObject.SetActive(tf);
			}
        }
		// Stopping by name first keeps a repeated init from running two glow loops.
		StopCoroutine("guangyun");
		StartCoroutine("guangyun");
		panltan();
	}

	private void Update()
	{
		// A release that did not hit a milestone button this frame hides the popup, unless a
		// pending milestone is being offered. btnflag is cleared every frame.
		if (Input.GetMouseButtonUp(0))
		{
			if (selsetnum == -1)
			{
				if (!btnflag)
				{
					jibxians.gameObject.SetActive(false);
				}
			}
		}
		btnflag = false;
	}

	public void coinbtn(int n)
    {
		if(selsetnum!=-1 && !m.Getxing.Contains(n))
        {
			return;
        }
		PlaySound.Psound.playsound(0);

		
		zhank(n);
	}

	private void zhank(int n)
    {
		btnflag = true;
		bool panding = false;

		// Choosing a different milestone moves the popup over it and shows its coin amount.
		if (n!=Pnum)
        {
			Pnum = n;
            Vector2 jibvecp = jibxians.rectTransform.anchoredPosition;
			Vector2 jinbVec = jinb[n].GetComponent<RectTransform>().anchoredPosition;
			jibvecp.x = jinbVec.x;
			jibxians.rectTransform.anchoredPosition = jibvecp;
			panding = true;
			jbText.text = coinarr[n].ToString();
		}
		
		Transform tran = jibxians.transform;
		if (m.Getxing.Contains(n))
		{
			jibxians.sprite = jbpanspri[1];
			jbText.color = Color.white;
			mysqu.Pause();
		}
		else
		{
			jbText.color = Tclolr;
			jibxians.sprite = jbpanspri[0];
		}

		// A moved or hidden popup pops in from zero scale, while a repeat tap on the shown popup
		// gives a short squash. Both restart the pulse when they finish.
		if (panding || !jibxians.gameObject.activeSelf)
		{
			tran.DOComplete();
			tran.gameObject.SetActive(true);
			tran.localScale = Vector2.zero;
			tran.DOScale(1, 0.3f).SetEase(Ease.OutExpo).OnComplete(() =>
			{
				if (mysqu!=null)
				{
					mysqu.Restart();
				}
				if (m.Getxing.Contains(n))
				{
					yd();
				}
			});
		}
		else
		{
			Sequence markScale = DOTween.Sequence();
			markScale.Append(tran.DOScaleY(1.05f, 0.1f).SetEase(Ease.Linear));
			markScale.Append(tran.DOScaleY(0.95f, 0.1f).SetEase(Ease.Linear));
			markScale.Append(tran.DOScaleY(1f, 0.1f).SetEase(Ease.Linear)).OnComplete(()=> {
				if (mysqu != null)
				{
					mysqu.Restart();
				}
			});
		}
	}

	private void yd()
    {
		// One-time guide, shown only when lbanben is above 4.8 and dailyrewardyd4_9 is unset.
		if (PlayerPrefs.GetFloat("lbanben") > 4.8f && !PlayerPrefs.HasKey("dailyrewardyd4_9"))
        {
			PlayerPrefs.SetInt("dailyrewardyd4_9", 1);
			Transform _tran = Resources.Load<Transform>("Prefabs/RewardYd");
			Transform _Grd = Instantiate(_tran, transform.parent);
			_Grd.localScale = Vector3.one;
			_Grd.localPosition = Vector3.zero;
			ryd = _Grd.GetComponent<RewardYd>();
			ryd.init(transform, jibxians.transform,true);
		}
	}

	private void ydaction()
    {
		PlayerPrefs.SetInt("dailyrewardyd4_9", 1);
		if (null != ryd)
		{
			ryd.button();
			ryd = null;
			ShareClass.zhepanl.transform.SetAsLastSibling();
		}
	}

	public void getCoin()
    {
		// With nothing pending, the button only shows the popup again.
		if (selsetnum == -1)
		{
			zhank(Pnum);
			return;
		}
		ydaction();
		scjinbi.single.addcoin(coinarr[Pnum], jinb[Pnum]);
		Image gou = jinb[Pnum].Find("gou").GetComponent<Image>();
		DOTween.To(() => gou.fillAmount, x => gou.fillAmount = x, 1, 0.3f);
		jinb[Pnum].Find("Text").gameObject.SetActive(false);
		m.Getxing.Remove(Pnum);
		DailySave.Save();
		jibxians.gameObject.SetActive(false);
		// The next pending milestone is offered 1.5 s later.
		StartCoroutine(IshaveCoinCollect(1.5f));
	}

	private IEnumerator IshaveCoinCollect(float delay=0)
    {
		// Getxing is checked before the delay. With none left, the pulse is killed, and its OnKill
		// resets the scale. The month's coin data is then removed and CoinGetfun runs.
		if (m.Getxing.Count == 0)
		{
			selsetnum = -1;
			if (mysqu != null)
			{
				mysqu.Kill(false);
				mysqu = null;
			}
			DailySave.removeCoinmonth();
			CoinGetfun();
		}
		else
		{
			yield return new WaitForSeconds(delay);
			selsetnum = m.Getxing[0];
			zhank(selsetnum);
		}
		
	}

	/// <summary>
	/// Reuses a pooled glow from jibiyunarr or makes a transparent one behind the milestone. Either
	/// way, the glow is tracked in jibiyunnow.
	/// </summary>
	private Image getjibiyun(int n)
    {
		Image yun=null;
		if (jibiyunarr.Count == 0)
		{
			Transform _Tt = Instantiate(jibiyun, jinb[n]);
			_Tt.SetAsFirstSibling();
			_Tt.localPosition = Vector2.zero;
			_Tt.localScale = Vector3.one;
			yun = _Tt.GetComponent<Image>();
			yun.color = new Color(1,1,1,0);
		}
		else
		{
			yun = jibiyunarr[0];
			yun.transform.SetParent(jinb[n]);
			yun.transform.localPosition = Vector2.zero;
			yun.transform.localScale = Vector3.one;
			jibiyunarr.RemoveAt(0);
		}
		jibiyunnow.Add(yun);
		return yun;
    }

	private IEnumerator guangyun()
    {
		int glowing = jibiyunnow.Count;
		for (int i = 0; i < glowing; i++)
		{
			// Always index 0, because completing a glow's scale tween runs its OnComplete, which
			// returns it to the pool and removes the front of jibiyunnow.
			jibiyunnow[0].transform.DOComplete();
		}

		WaitForSeconds tieme = new WaitForSeconds(0.7f);
		// Every 0.7 s, each pending milestone gets a glow that fades in over 0.3 s, fades out over
		// 1.7 s and grows to 1.5 over 2 s. All glows last 2 s, so they finish in start order, and
		// RemoveAt(0) drops the oldest.
		while (m.Getxing.Count != 0)
		{
			int count = m.Getxing.Count;
			for (int i = 0; i < count; i++)
			{
				Image yun = getjibiyun(m.Getxing[i]);
				yun.DOFade(1f, 0.3f);
				yun.DOFade(0f, 1.7f).SetDelay(0.3f);
				yun.transform.DOScale(1.5f, 2f).OnComplete(()=> 
				{
					jibiyunarr.Add(yun);
					jibiyunnow.RemoveAt(0);
				});
			}
			yield return tieme;
		}
	}

	private void panltan()
    {
		// Builds an endless 0.9 s vertical pulse for the popup, only when something is pending.
		if (m.Getxing.Count != 0)
		{
			Transform tran = jibxians.transform;
			tran.localScale = Vector2.one;
			mysqu = DOTween.Sequence();
			mysqu.Append(tran.DOScaleY(1.02f, 0.3f).SetEase(Ease.Linear));
			mysqu.Append(tran.DOScaleY(0.98f, 0.3f).SetEase(Ease.Linear));
			mysqu.Append(tran.DOScaleY(1f, 0.3f).SetEase(Ease.Linear));
			mysqu.SetLoops(-1, LoopType.Restart);
			mysqu.OnKill(() =>
			{
				tran.localScale = Vector2.one;
			});
		}

	}


}
