// The level's scenes: Game (the classic look) and Game2 (the themes' look). See Scenes.cs.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	// The classic look's level.
	static void Game()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), Bonus(), O("tishi", "tishi"), O("Mulhint", "Mulhint"), O("lucktime", "lucktime"),
			CoinBar(), SpecialButton(), O("suye", "suyeM"), O("jindu", "jindu"), Lines(), O("taskbtn", "taskbtnParent"),
			O("GameControl", O("xText", O("rect", O("text", "Text")), "xsText")
				.With<xsText>(x => { x.rect = (RectTransform)x.transform.GetChild(0); x.text = x.rect.GetChild(0).GetComponent<Text>(); }),
				"valueKeyarry", "guli", "GameControl", "DailyGame"));
	}

	// The swipe line between the selected keys; its moving dashes are four pieces.
	static GameObject Lines() => O("lines", O("xline", O("dash0"), O("dash1"), O("dash2"), O("dash3"), "Xline")
		.With<Xline>(x => x.rtran = Enumerable.Range(0, 4).Select(i => (RectTransform)x.transform.GetChild(i)).ToList()), "lines");

	// The bonus words: the button with their count (it opens the panel of the words found) and the panel, hidden.
	static GameObject Bonus()
	{
		var ebtn = O("ebtn", O("dijbtn", O("Ewordnum", "Text")), "Button");
		var panel = Off(O("Epanl", "Epanl")).With<Epanl>(e =>
		{
			e.ebtn = ebtn;
			e.dijbtn = ebtn.transform.GetChild(0);
			e.Ewordnum = e.dijbtn.GetChild(0).GetComponent<Text>();
			ebtn.GetComponent<Button>().onClick.AddListener(() => e.dianji(true));
		});
		return O("bonus", panel, ebtn);
	}

	// The themes' level.
	static void Game2()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), Bonus(), O("tishi", "tishi"), O("Mulhint", "Mulhint"), O("lucktime", "lucktime"),
			CoinBar(), SpecialButton(), O("suye", "suyeM"), O("jindu", "jindu"), O("taskbtn", "themeTaskbtn"), O("keyxian", "GUIBezierPath").With<GUIBezierPath>(g => g.iskeyxian = true),
			O("GameControl", O("xText", O("rect"), "xtthems").With<xtthems>(x => x.istheme = true), "valueKeyarry", "guli", "GameControl", "DailyGame"));		// the theme's pictures of the level's buttons and background
		O("Theme_change", "Theme_change");
	}
}
