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
		O("Canvas", Off(O("zhepanl")), Off(O("Epanl", "Epanl")), O("tishi", "tishi"), O("Mulhint", "Mulhint"), O("lucktime", "lucktime"),
			O("jinbisc", "scjinbi"), O("suye", "suyeM"), O("jindu", "jindu"), Lines(),
			O("GameControl", O("xText", O("rect", O("text", "Text")), "xsText")
				.With<xsText>(x => { x.rect = (RectTransform)x.transform.GetChild(0); x.text = x.rect.GetChild(0).GetComponent<Text>(); }),
				"valueKeyarry", "guli", "GameControl", "DailyGame"));
	}

	// The swipe line between the selected keys; its moving dashes are four pieces.
	static GameObject Lines() => O("lines", O("xline", O("dash0"), O("dash1"), O("dash2"), O("dash3"), "Xline")
		.With<Xline>(x => x.rtran = Enumerable.Range(0, 4).Select(i => (RectTransform)x.transform.GetChild(i)).ToList()), "lines");

	// The themes' level.
	static void Game2()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), Off(O("Epanl", "Epanl")), O("tishi", "tishi"), O("Mulhint", "Mulhint"), O("lucktime", "lucktime"),
			O("jinbisc", "scjinbi"), O("suye", "suyeM"), O("jindu", "jindu"), O("keyxian", "GUIBezierPath").With<GUIBezierPath>(g => g.iskeyxian = true),
			O("GameControl", O("xText", O("rect"), "xtthems").With<xtthems>(x => x.istheme = true), "valueKeyarry", "guli", "GameControl", "DailyGame"));
	}
}
