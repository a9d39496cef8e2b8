// The level's scenes: Game (the classic look) and Game2 (the themes' look). See Scenes.cs.
using UnityEngine;

static partial class Scenes
{
	// The themes' level.
	static void Game2()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), Off(O("Epanl", "Epanl")), O("tishi", "tishi"), O("Mulhint", "Mulhint"), O("lucktime", "lucktime"),
			O("jinbisc", "scjinbi"), O("suye", "suyeM"), O("jindu", "jindu"), O("keyxian", "GUIBezierPath").With<GUIBezierPath>(g => g.iskeyxian = true),
			O("GameControl", "valueKeyarry", "guli", "GameControl", "DailyGame"));
	}
}
