/*
 * Sets up the game scene by running the shared initialisation, sliding the key panel in and
 * playing a fade-in only when a theme change asked for one. It also shows or hides the
 * letter-frequency purchase button and its price.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class GameControl : gameCtroP
{
    public Text LetterFrequencyCoinText;
    public CanvasGroup buykeyCanv;
    public SceneFadeInOut fIO;
    static System.Action adx;

    void Start()
    {
		initGame();
		fIO = Camera.main.GetComponent<SceneFadeInOut>();
		if (ShareClass.usefadeShowWhenChangeTheme)
		{
			ShareClass.usefadeShowWhenChangeTheme = false;
			// The flag is cleared first, so the fade-in plays once for each theme change.
			fIO.startShow(() => {});
		}
	}

	protected override void initGame()
	{
		base.initGame();
		initguanword();
		// From() makes -1460 the starting point, so the panel rises from below to where it sits in
		// the scene.
		vkarry.keyPanl.DOLocalMoveY(-1460f, 0.8f, false).From().SetEase(Ease.OutBack);
		keyReady(280);
		GameReady();
		initkeySyNum();

		Mulhint.single.hintpg.GetComponent<hintScal>().size = Vsize;
	}

	protected override void buykeySet(bool flag)
	{
		// The purchase button stays hidden before level 16.
		if (ShareClass.guan < 16)
		{
			buykeyobj.gameObject.SetActive(false);
			return;
		}

		buykeyobj.gameObject.SetActive(true);
		LetterFrequencyCoinText.text = "250";
		// The price defaults to 250 and a stored nonzero value replaces it. A stored 0 hides the
		// button further down.
		if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") != 0)
		{
			LetterFrequencyCoinText.text = PlayerPrefs.GetInt("letterfrequency5_2").ToString();
		}
		buykeyCanv.alpha = flag ? 0.4f : 1;

		if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0)
		{
			buykeyobj.gameObject.SetActive(false);
		}
	}
}
