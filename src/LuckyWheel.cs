/*
 * Runs a paid spin of the prize wheel popup. Spain charges coins, draws a prize from
 * NewCelue.single.LuckSelect and turns the wheel to its sector. backtype then steers callback:
 * after the wheel hides, the prize panel appears (1); after that closes, the wheel returns (2); a
 * close from 0 dismisses the popup. guan, also reached through tyback, closes the showing panel
 * and grants the prize when leaving the prize panel.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LuckyWheel : tanchuang
{
	public Button spainbtn;

	public Transform deng;

	public GameObject zpGuan;

	/// <summary>
	/// Spins since the last PerLevelSpinReport, shared by all instances.
	/// </summary>
	private static int levelSpain;

	public Transform zpan;

	public Transform wheeltran;

	private int backtype;

	public Transform jlpanl;

	public Sprite[] jlspr;

	public Image jlim;

	public Text jltext;

	public GameObject jiangliOk;

	public Text costText;

	protected int prize;

	protected int sudu = 1;

	private string[] jilistr = new string[5]
	{
		"a definition item for words you have found !",
		"30 Coins !",
		"100 Coins !",
		"1 hint !",
		"1 Letter-Hint !"
	};

	private void Start()
	{
		zhuanpactive();
		scjinbi.single.tuxian();
		costText.text = NewCelue.single.luckwheelCost.ToString();
	}

	public static void Open()
	{
		CreatPrefabsForName("LuckyWheel", 0f, false);
	}

	/// <summary>
	/// Registers as the open popup, which Mulhint uses to close it through tyback.
	/// </summary>
	private void OnEnable()
	{
		nowPopup = this;
	}

	protected virtual void zhuanpactive()
	{
		appearAction(zpan, 0f);
		StartCoroutine("dengzhuan");
		spainbtn.interactable = true;
		zpGuan.SetActive(true);
		wheeltran.localEulerAngles = new Vector3(0f, 0f, -120f);
	}

	protected virtual void Spainaction()
	{
		StopCoroutine("dengzhuan");
	}

	private IEnumerator dengzhuan()
	{
		yield return new WaitForSeconds(0.3f);
		int n = 0;
		while (true)
		{
			n = (n + 60) % 360;
			deng.localEulerAngles = new Vector3(0f, 0f, n);
			yield return new WaitForSeconds(0.5f / sudu);
		}
	}

	public void Spain()
	{
		PlaySound.Psound.playsound(0);
		int luckwheelCost = NewCelue.single.luckwheelCost;
		// Short of coins: calls the shop and returns without charging or spinning.
		if (luckwheelCost > scjinbi.single.coin)
		{
			shangcParent.shangcbtn(false);
			return;
		}
		Spainaction();
		scjinbi.single.addcoin(-luckwheelCost);
		spainbtn.interactable = false;
		zpGuan.SetActive(false);
		prize = NewCelue.single.LuckSelect();
		int angle = 0;
		switch (prize)
		{
		case 0:
			angle = 0;
			break;
		case 1:
			angle = 180;
			break;
		case 2:
		{
			int roll = UnityEngine.Random.Range(0, 100);
			// Prize 2 has two sectors, 60 and 300 degrees, chosen by roll parity.
			angle = 60 + ((roll % 2 != 0) ? 240 : 0);
			break;
		}
		case 3:
			angle = 120;
			break;
		case 4:
			angle = 240;
			break;
		default:
			angle = 0;
			break;
		}
		// Integer Range excludes its top, so jitter is -25 to 24. Example: prize 3 with -10 ends
		// at 1800 + 110 = 1910 degrees, the 1800 adding five full turns.
		angle += UnityEngine.Random.Range(-25, 25);
		wheeltran.DORotate(new Vector3(0f, 0f, 1800 + angle), 3f, RotateMode.FastBeyond360).SetEase(Ease.InOutQuad).OnComplete(delegate
		{
			backtype = 1;
			backAction(zpan, 1f);
		});
		levelSpain++;
		StasticsReporter.ReportTestLuckUset();
	}

	public void guan()
	{
		if (backtype != 2)
		{
			backAction(zpan, 0f);
			return;
		}
		// Coin prizes (Getjiangli true) keep the prize panel open 1.5 s longer; the others close
		// at once.
		float delay = (!Getjiangli()) ? 0f : 1.5f;
		backAction(jlpanl, delay);
	}

	public override void tyback()
	{
		base.tyback();
		guan();
	}

	protected override void callback()
	{
		if (backtype == 1)
		{
			initjlpan();
			appearAction(jlpanl, 0f);
			backtype = 2;
		}
		else if (backtype == 2)
		{
			zhuanpactive();
			backtype = 0;
			jiangliOk.SetActive(true);
		}
		else
		{
			scjinbi.single.fuwei();
			finishparent finishpanl = (finishparent)tanchuang.getfotName("finishpanl");
			finishpanl.successlizi1.SetActive(true);
			gameObject.SetActive(false);
		}
	}

	protected virtual void initjlpan()
	{
		// Prize 0 uses icon 0, both coin prizes icon 1, prize 3 icon 2 and prize 4 icon 3.
		int icon = 0;
		switch (prize)
		{
		case 2:
		case 1:
			icon = 1;
			break;
		case 3:
			icon = 2;
			break;
		case 4:
			icon = 3;
			break;
		}
		jlim.sprite = jlspr[icon];
		jltext.text = string.Format("You have got {0}", jilistr[prize]);
	}

	/// <summary>
	/// Coins are added directly. Hint prizes raise stored counters and refresh Mulhint's labels.
	/// Returns true only for coin prizes, which also hide jiangliOk until callback shows it again.
	/// </summary>
	private bool Getjiangli()
	{
		bool result = false;
		int count = 0;
		switch (prize)
		{
		case 0:
			count = PlayerPrefs.GetInt("luckdefine4_4");
			PlayerPrefs.SetInt("luckdefine4_4", count + 1);
			break;
		case 1:
			result = true;
			scjinbi.single.addcoin(30, jlim.transform, 0f, true);
			break;
		case 2:
			result = true;
			scjinbi.single.addcoin(100, jlim.transform, 0f, true);
			break;
		case 3:
			count = PlayerPrefs.GetInt("luckhint4_4");
			PlayerPrefs.SetInt("luckhint4_4", count + 1);
			Mulhint.single.replaceText(0);
			break;
		case 4:
			count = PlayerPrefs.GetInt("luckletterhint4_4");
			PlayerPrefs.SetInt("luckletterhint4_4", count + 1);
			Mulhint.single.replaceText(1);
			break;
		}
		if (result)
		{
			jiangliOk.SetActive(false);
		}
		return result;
	}

	public static void PerLevelSpinReport()
	{
		if (levelSpain > 0)
		{
			StasticsReporter.reportLuckyWheelDailyOrLevel(levelSpain);
			levelSpain = 0;
		}
	}
}
