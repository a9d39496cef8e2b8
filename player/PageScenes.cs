// The chapter list and a chapter's levels: Page and Guan (the classic look), Page2 and Guan2 (the themes' look), and
// the prefabs of their rows. See Scenes.cs.
using System;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	// The classic look's chapter list.
	static void Page()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), CoinBar(), SpecialButton(), Off(O("speobj")), "PageControl");
	}

	// The classic look's levels of a chapter.
	static void Guan()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), CoinBar(), SpecialButton(), Off(O("speobj")), "Guancontrol");
	}

	// The themes' chapter list; the current chapter's shine waits hidden in the list.
	static void Page2()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), CoinBar(), SpecialButton(), Off(O("speobj")), O("cont", Off(O("saoguang"))), "theme_pageControl");
	}

	// The themes' levels of a chapter.
	static void Guan2()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), CoinBar(), SpecialButton(), Off(O("speobj")), O("content", Off(O("saoguang"))), "theme_Guan");
	}

	// A row of up to four chapters, each locked (not interactable) until its script lights it.
	static object ChapterRowPrefab() => Prefab("page", "pangePanl", g =>
	{
		foreach (var c in g.GetComponent<pangePanl>().pagel) Locked(c.gameObject);
	});

	// A level of the chapter: locked (not interactable) until its script lights it, its letters hidden.
	static object LevelPrefab() => Prefab("guan", "Guanlevel", g =>
	{
		Locked(g);
		foreach (var t in g.GetComponent<Guanlevel>().T) t.gameObject.SetActive(false);
	});

	static object ThemeLevelPrefab() => Prefab("gl", "theme_gL", g => g.GetComponent<Button>().interactable = false);

	// A prefab a scene's field holds (Instantiate copies it): an object carrying the script, then what its file sets.
	static Transform Prefab(string name, string script, Action<GameObject> set)
	{
		var go = EngineHost.MakePrefab(name, Script(script));
		set(go);
		return go.transform;
	}

	static GameObject Locked(GameObject go) { go.GetComponent<CanvasGroup>().interactable = false; return go; }
}
