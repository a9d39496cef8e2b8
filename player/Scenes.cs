// What Unity's scene files and prefabs would tell, and nothing else: each scene's root objects and the scripts they
// carry, the prefabs' scripts, the fields whose object must carry a particular script, the values a scene holds.
// The engine stand-in fills every other serialized field with a new child object (see ../shared/DESIGN.md).
//
// A scene is the static method of Scenes named like it (add one, in its own file if you like: partial class).
// Objects: O(name, parts...), a part being a script's name or a child object made with O.
// The tables below are keyed "Script.field" (the field's declaring class) or by prefab name: keep them sorted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static partial class Scenes
{
	public const string First = "Loading";

	// Prefab name (Resources "Prefabs/NAME") -> its script, where it isn't the script named like the prefab (case aside).
	static readonly Dictionary<string, string> Prefabs = new Dictionary<string, string>
	{
		["Help"] = "GHelp",
		["PurchaseFailTanChuang"] = "PurchaseFailedTanChuang",
		["TaskPanl"] = "Taskcontrol",
		["Weekqustitem"] = "questitem",
		["ThemeQiehuan"] = "ThemesQiehuan",
		["ThemeQiehuanBetween2"] = "ThemesQiehuan",
		["box7"] = "box7day",
		["changelangue"] = "Changelange",
		["hintDiscount"] = "Discount",
		["quit"] = "quitPanl",
		["qustitem"] = "questitem",
		["shangc"] = "theme_shangc",
		["weekGame"] = "WeekendQuest",
	};

	// The same, for the themes' look (Themetype other than 0), where the prefab differs from the classic one.
	static readonly Dictionary<string, string> ThemePrefabs = new Dictionary<string, string>
	{
		["Help"] = "theme_help",
		["LuckyWheel"] = "Theme_LuckyWheel",
		["Pause"] = "theme_Pause",
		["Setting"] = "theme_Setting",
		["finishpanl"] = "theme_finishpanl",
	};

	// Prefab name -> the values its file gives its scripts' fields and components, where the default rules don't fit.
	static readonly Dictionary<string, Action<GameObject>> PrefabValues = new Dictionary<string, Action<GameObject>>
	{
		// a quest's button can't be tapped until its script finds the quest done; the letter frequency's guide (its own
		// button closes it) until its second step
		["Weekqustitem"] = g => g.GetComponent<UnityEngine.UI.Button>().interactable = false,
		["buyKeyYd"] = g => g.GetComponent<UnityEngine.UI.Button>().interactable = false,
		["qustitem"] = g => g.GetComponent<UnityEngine.UI.Button>().interactable = false,
	};

	// Prefab name -> the values the themes' look's prefab gives its scripts' fields, where they differ from the classic one's.
	static readonly Dictionary<string, Action<GameObject>> ThemePrefabValues = new Dictionary<string, Action<GameObject>>
	{
		["ThemeQiehuan"] = g => g.With<ThemesQiehuan>(t => t.isTheme = true),
		["ThemeQiehuanBetween2"] = g => g.With<ThemesQiehuan>(t => t.isTheme = true),
	};

	// "Script.field" -> the script the field's object (or prefab) carries, where it isn't the field's own type;
	// "Scene:Script.field" where it differs by scene.
	static readonly Dictionary<string, string> FieldScripts = new Dictionary<string, string>
	{
		["CalendarPanl.dayItem"] = "dayItem",
		["DailyControl.CalendarP"] = "CalendarPanl",
		["DailyControl.RewardP"] = "DailyReward",
		["DictionaryPanl.wordtran"] = "wordtype",
		["Game:valueKeyarry.Keybtn"] = "keyBtn",
		["Game:valueKeyarry.Valuebtn"] = "Valuebtn",
		["Game:Mulhint.hintTran"] = "hintBtnshake",
		["Game2:Mulhint.hintTran"] = "theme_hintshake",
		["Game2:valueKeyarry.Keybtn"] = "Kthemes",
		["Game2:valueKeyarry.Valuebtn"] = "Vthemes",
		["Game:gameCtroP.frogorUfo"] = "Frogjump",
		["Game2:gameCtroP.frogorUfo"] = "UFOmove",
		["Startcontrol.Taskbtn"] = "taskbtnParent",
		["Startcontrol.dailybtnobj"] = "Dailybtn",
		["Theme_start.Taskbtn"] = "themeTaskbtn",
		["Theme_start.dailybtnobj"] = "Dailybtn",
		["Theme_start.fbbtn"] = "Fbbtn",
		["Theme_start.specialbtn"] = "Special",
		["Theme_start.suyebtn"] = "suye",
		["theme_Guan.gPage"] = "theme_gPage",
		["theme_pageControl.page"] = "theme_pageP",
	};

	// "Script.field" of a prefab (only copied by Instantiate, never in the scene itself).
	static readonly HashSet<string> PrefabFields = new HashSet<string>
	{
		"CalendarPanl.dayItem",
		"DailyControl.CalendarP",
		"DailyControl.RewardP",
		"DailyControl.jibiyun",
		"DailyReward.jibiyun",
		"DictionaryPanl.wordtran",
		"Epanl.Etextp",
		"GameScene.buykprb",
		"gameCtroP.frogorUfo",
		"guli.gpro",
		"lines.sline",
		"lucktime.hintdiscount",
		"testEvent.prb",
		"theme_Guan.gPage",
		"theme_pageControl.page",
		"valueKeyarry.Keybtn",
		"valueKeyarry.Valuebtn",
		"wordtype.Wttran",
		"xsTextP.prefab",
		"xsTextP.xingpfab",
	};

	// "Script.field" -> the value the scene file holds (a sprite array, say), where the default rules don't fit.
	static readonly Dictionary<string, Func<object>> FieldValues = new Dictionary<string, Func<object>>
	{
		["CalendarPanl.textC"] = () => new Color[3],
		["Changelange.btnspr"] = () => Sprites(2),
		["DailyPause.soundspr"] = () => Sprites(2),
		["DailyReward.jbpanspri"] = () => Sprites(2),
		["DailyReward.jinduSpr"] = () => Sprites(2),
		["FrogAndUFO.disArr"] = () => Sprites(8),
		["LuckyWheel.jlspr"] = () => Sprites(4),
		["FrogAndUFO.game"] = () => EngineHost.Empty,
		["Frogjump.Blink"] = () => Sprites(4),
		["Frogjump.Jump"] = () => Sprites(5),
		["Guancontrol.guan"] = LevelPrefab,
		["Guanlevel.suos"] = () => Sprites(2),
		["LevelSpecial.Adspr"] = () => Sprites(3),
		["PageControl.page"] = ChapterRowPrefab,
		["RemoveAds.Adspr"] = () => Sprites(3),
		["SettingP.Contryspr"] = () => Sprites(7),
		["Taskcontrol.questarr"] = () => Sprites(6),
		["UFOmove.panspr"] = () => Sprites(4),
		["Valuebtn.sp"] = () => Sprites(2),
		["box7day.imspr"] = () => Sprites(15),
		["finishparent.jinduspr"] = () => Sprites(2),
		["finishparent.titlebjSpr"] = () => Sprites(2),
		["helpParent.im"] = () => Sprites(2),
		["helpbtn.im"] = () => Sprites(2),
		["keyBtn.buysp"] = () => Sprites(2),
		["keyBtn.sp"] = () => Sprites(2),
		["pagelevel.gou"] = () => new Sprite { name = "gou" },
		["pangePanl.szxSp"] = () => Sprites(3),
		["questitem.jinduspr"] = () => Sprites(2),
		["theme_Pause.soundspr"] = () => Sprites(2),
		["theme_Setting.soundspr"] = () => Sprites(2),
		["theme_gL.fIO"] = () => EngineHost.Empty,
		["theme_gL.fsprite"] = () => Sprites(2),
		["theme_gPage.gl"] = ThemeLevelPrefab,
		["themeTaskbtn.im"] = () => Sprites(6),
	};

	// "Script.method" (the class that first declares it; "Script.method(args)" where the button differs by the arguments)
	// -> the field ("field[i]": an array's i-th) or child path of the button the scene wires to that method, where it
	// isn't the script's own object: the buttons the code disables or hides.
	static readonly Dictionary<string, string> MethodButtons = new Dictionary<string, string>
	{
		["DailyControl.monthbtn(-1)"] = "lastAndnextbtn[0]",
		["DailyControl.monthbtn(1)"] = "lastAndnextbtn[1]",
		["DailyControl.play"] = "playbtn",
		["GameScene.buykeybtn"] = "buykeyobj",
		["LuckyWheel.Spain"] = "spainbtn",
		["ThemesQiehuan.Theme_guan"] = "closeBtn",
		["ThemesQiehuan.guan"] = "closeBtn",
		["VideoWatch.watchbtn"] = "jilibtn",
		["box7day.sign"] = "signbtn",
		["finishparent.luckopen"] = "luckyw",
		["finishparent.watchDoubleBonusVideo"] = "VedioBtn",
		["giftPanl.giftbtn"] = "giftiamge",
		["jilijiangli.getcoin"] = "getbtn",
	};

	// "Script.field" -> a component of the script's own object (the field's type), not a child's.
	static readonly HashSet<string> OwnFields = new HashSet<string>
	{
		"KeyParent.Rect",
		"theme_gPage.rect",
		"theme_pL.gbtn",
	};

	// "Script.field" -> the paths (under the script's object) of an array field's objects (or the path of a field's
	// object), where the scene file lists them.
	static readonly Dictionary<string, string[]> FieldParts = new Dictionary<string, string[]>
	{
		// the languages' buttons, each with its frame
		["Changelange.kuang"] = Paths("lang{0}/kuang", 7),
		["Changelange.langIm"] = Paths("lang{0}", 7),
		// the daily calendar: the month arrows, the play button's text, the day's line and stars; a day's stars; the
		// month bonus's four coin piles and the amount in its coin bubble
		["DailyControl.lastAndnextbtn"] = new[] { "lastbtn", "nextbtn" },
		["DailyControl.playtext"] = new[] { "playbtn/playtext" },
		["DailyControl.playtishi"] = new[] { "daytishi/playtishi" },
		["DailyControl.xing"] = Paths("daytishi/xing{0}", 3),
		["DailyReward.jbText"] = new[] { "jibxians/jbText" },
		["DailyReward.jinb"] = Paths("jinb{0}", 4),
		["dayItem.Xingobj"] = Paths("xingpanl/xing{0}", 3),
		// a key's count of the letters still needed, in its bubble (shown once the letter frequency is paid)
		["KeyParent.NumInGameT"] = new[] { "bubble/NumInGameT" },
		// a key's two sparkles (the themes' daily puzzle ends with them)
		["Kthemes.lizi"] = Paths("lizi{0}", 2),
		// the guide: its letters (the wheel's keys and line, the grid's words) and its three pages' dots and arrows
		["GHelp.Hbtn"] = Paths("page0/key{0}", 4),
		["GHelp.Hsx"] = Paths("page0/line{0}", 3),
		["GHelp.Text"] = Paths("page0/word{0}", 4),
		["GHelp.wordT1"] = Paths("page0/cell{0}", 8),
		["GHelp.wordText"] = Paths("page0/key{0}/letter", 4),
		["Hxuxian.rtran"] = Paths("dash{0}", 4),
		["helpParent.btn"] = Paths("arrow{0}", 2),
		["helpParent.dian"] = Paths("dot{0}", 3),
		["theme_help.key"] = Paths("page0/key{0}", 4),
		["theme_help.value"] = Paths("page0/value{0}", 4),
		["theme_help.value2"] = Paths("vp/letter{0}", 4),
		// the looks' buttons (0 the classic one, then the themes), each with its frame
		["ThemesQiehuan.kuang"] = Paths("theme{0}/kuang", 3),
		["ThemesQiehuan.zhti"] = Paths("theme{0}", 3),
		// the letter-frequency button with its price ("coin") in a group dimmed by its canvas group (the guide moves it)
		["DailyGame.LetterFrequencyCoinText"] = new[] { "buykey/coin/LetterFrequencyCoinText" },
		["DailyGame.buykeyCanv"] = new[] { "buykey" },
		["GameControl.LetterFrequencyCoinText"] = new[] { "buykey/coin/LetterFrequencyCoinText" },
		["GameControl.buykeyCanv"] = new[] { "buykey" },
		["GameScene.buykeyobj"] = new[] { "buykey/buykeyobj" },
		// the letter hint button's letter, price and lucky count; the hint button's price and lucky count (the button
		// carries the shake)
		["Mulhint.coinText"] = new[] { "mulhintTran/Text/Text" },
		["Mulhint.hinttext"] = new[] { "hintTran/hinttext" },
		["Mulhint.luckL"] = new[] { "mulhintTran/Text/LuckL" },
		["Mulhint.luckh"] = new[] { "hintTran/luckh" },
		["Mulhint.mulText"] = new[] { "mulhintTran/Letter" },
		// the letter-frequency guide's words, in their bubble (hidden while the keys count)
		["buyKeyYd.content"] = new[] { "tip/content" },
		// the hint guides' two texts (the hint's, the letter hint's)
		["hintyd.contentobj"] = Paths("content{0}", 2),
		// the shop: its eight coin packs (each with its "no ads" badge), the extra-coins labels, the two "best" badges
		["shangcParent.adobj"] = Paths("pack{0}/ads", 8),
		["shangcParent.extrarr"] = Paths("pack{0}/extra", 6, 1),
		["shangcParent.mIm"] = Paths("best{0}", 2),
		["shangcParent.objForbig"] = Paths("forbig{0}", 2),
		// the chapter list: up to four chapters a row; a level's letters
		["Guanlevel.T"] = Paths("letter{0}", 7),
		["pangePanl.pagel"] = Paths("chapter{0}", 4),
		["pangePanl.szx"] = Paths("szx{0}", 3),
		["theme_pageP.pagel"] = Paths("chapter{0}", 4),
	};

	// "Script.field" whose object the scene (or prefab) holds hidden.
	static readonly HashSet<string> HiddenFields = new HashSet<string>
	{
		"DailyReward.jibxians",
		"FrogAndUFO.disappearIm",
		"Guanlevel.saog",
		"Mulhint.mulhintTran",
		"Mulhint.mulhintTran_NoLF",
		"Wtext.num",
		"box7day.guanbtn",
		"dayItem.xingpanl",
		"pagelevel.Tf",
		"pagelevel.saog",
		"questitem.saoguang",
		"theme_gL.PassedIm",
		"theme_pL.finish",
		"theme_pL.guanka",
	};

	// ---- the scenes ----

	// The boot: the persistent objects (kept across scenes by PreLoading). Their Start runs in this order (Unity's
	// script execution order): PreLoading starts the game after AD, PlaySound and UnityInAppsIntegration are set up.
	// A test build (ShareClass.TestMode) shows the event log (testEvent) and its switches' box (cheluetest).
	static void Loading()
	{
		O("Persistent", O("AD", "AD"), O("PlaySound", "PlaySound").With<PlaySound>(s => s.soundtype = new AudioClip[5]), O("UnityInAppsIntegration", "UnityInAppsIntegration"),
			O("tuisong", "tuisong"), O("testEvent", "testEvent", O("cheluetest", "testobj", "cheluetest")), O("BgmController", "BgmController"), O("PreLoading", "PreLoading"),
			O("jiluActivetime", "jiluActivetime"));
	}

	// The classic look's start screen.
	static void Start()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), O("suye", "suye"), CoinBar(), O("Special", "Special"), Adbtn(), O("fbbtn", "Fbbtn"),
			DailyButton("yingobj"), "Startcontrol");
	}

	// The themes' start screen: the splash, then the start screen.
	static void Start2()
	{
		MainCamera();
		O("Canvas", Off(O("zhepanl")), Adbtn(), DailyButton("ying"), CoinBar("jinbiscbtn"), "Theme_start");
	}

	// The free coins button (a rewarded video); its diamond is set up (Awake) before it.
	static GameObject Adbtn() => O("Adbtn", O("dia", "Diamondbtn"), "Adbtn");

	// The coin counter: a tap reports its button (reportBuy) and opens the shop.
	static GameObject CoinBar(string name = "jinbisc")
	{
		var bar = O(name, "scjinbi", "reportBuy", "Button").With<reportBuy>(r => r.str = "StoreIcon");
		var click = bar.GetComponent<UnityEngine.UI.Button>().onClick;
		click.AddListener(bar.GetComponent<reportBuy>().button);
		click.AddListener(() => shangcParent.shangcbtn(true));
		return bar;
	}

	// The special offer's button: its script shows it with the offer's countdown while the offer runs.
	static GameObject SpecialButton() => O("specialbtn", "Special");

	// The daily challenge's button: its "new" mark, its dot and its month-prize badge (named so in each look), shown by the scripts.
	static GameObject DailyButton(string badge) => O("dailybtnobj", Off(O("newobj")), Off(O("dianobj")), Off(O(badge)));

	// ---- the host's side of the tables ----

	static GameObject MainCamera() => O("Main Camera", "Camera", "SceneFadeInOut").Tagged("MainCamera");
	static GameObject Tagged(this GameObject go, string tag) { go.tag = tag; return go; }
	// A value the scene file gives a script's field that the default rules can't (a flag, a number).
	static GameObject With<T>(this GameObject go, System.Action<T> set) where T : Component { set(go.GetComponent<T>()); return go; }
	// An object the scene holds hidden (the popup mask, say).
	static GameObject Off(GameObject go) { go.SetActive(false); return go; }
	// A sprite array the scene file fills: n blank sprites.
	static Sprite[] Sprites(int n) => Enumerable.Range(0, n).Select(i => new Sprite { name = "sprite" + i }).ToArray();

	// Paths "pack0/ads", "pack1/ads", ... of n objects: the path with {0} the index counted from first.
	static string[] Paths(string path, int n, int first = 0) => Enumerable.Range(first, n).Select(i => string.Format(path, i)).ToArray();

	// An array field's objects: the owner's children at those paths (made if missing), as GameObjects or components.
	static Array Parts(Component owner, Type type, string[] paths)
	{
		var a = Array.CreateInstance(type, paths.Length);
		for (int i = 0; i < paths.Length; i++)
		{
			var g = owner.transform.Find(paths[i]).gameObject;
			a.SetValue(type == typeof(GameObject) ? g : EngineHost.ComponentsOf(g).FirstOrDefault(type.IsInstanceOfType) ?? g.AddComponent(type), i);
		}
		return a;
	}

	// A field's object, hidden.
	static object Hidden(object o) { (o as GameObject ?? ((Component)o).gameObject).SetActive(false); return o; }

	// An object of the scene: its children (made first) and scripts, in the order given.
	static GameObject O(string name, params object[] parts)
	{
		var go = new GameObject(name);
		foreach (var part in parts)
			if (part is GameObject child) child.transform.SetParent(go.transform, false);
			else go.AddComponent(Script((string)part) ?? throw new ArgumentException("no script " + part));
		return go;
	}

	static Dictionary<string, Type> scripts;
	// A script (or engine component) by its class name.
	public static Type Script(string name)
	{
		scripts ??= new[] { "Game", "Stubs" }.Select(Assembly.Load).SelectMany(a => a.GetTypes())
			.Where(t => typeof(Component).IsAssignableFrom(t)).GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
		return scripts.TryGetValue(name, out var t) ? t : null;
	}

	static string Key(FieldInfo f) => f.DeclaringType.Name + "." + f.Name;

	// The object whose button the scene wires to the script's method with these arguments.
	public static GameObject ButtonOf(Component script, MethodInfo method, string[] args)
	{
		var key = method.GetBaseDefinition().DeclaringType.Name + "." + method.Name;
		if (!MethodButtons.TryGetValue(key + "(" + string.Join(",", args) + ")", out var button) && !MethodButtons.TryGetValue(key, out button)) return script.gameObject;
		var parts = button.Split('[', ']');
		var field = script.GetType().GetField(parts[0]);
		if (field == null) return script.transform.Find(button).gameObject;
		var o = parts.Length > 1 ? ((Array)field.GetValue(script)).GetValue(int.Parse(parts[1])) : field.GetValue(script);
		return o as GameObject ?? ((Component)o).gameObject;
	}

	// Sets the engine's hooks to these tables.
	public static void Install()
	{
		EngineHost.SceneBuilder = name =>
		{
			var scene = typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic, Type.EmptyTypes);
			if (scene == null) Debug.LogError("the player has no scene " + name);
			else scene.Invoke(null, null);
		};
		var made = new Dictionary<(string, Type, bool), GameObject>();
		EngineHost.PrefabLoader = path =>
		{
			var name = path.Substring(path.LastIndexOf('/') + 1);
			bool themed = PlayerPrefs.GetInt("Themetype") != 0;
			var script = themed && ThemePrefabs.TryGetValue(name, out var s) || Prefabs.TryGetValue(name, out s) ? Script(s)
				: scripts.Values.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) && typeof(MonoBehaviour).IsAssignableFrom(t));
			if (!made.TryGetValue((name, script, themed), out var prefab))
			{
				made[(name, script, themed)] = prefab = EngineHost.MakePrefab(name, script == null ? Type.EmptyTypes : new[] { script });
				if (PrefabValues.TryGetValue(name, out var values)) values(prefab);
				if (themed && ThemePrefabValues.TryGetValue(name, out var set)) set(prefab);
			}
			return prefab;
		};
		EngineHost.IsPrefabField = f => PrefabFields.Contains(Key(f));
		EngineHost.FieldScript = f => FieldScripts.TryGetValue(EngineHost.ActiveScene + ":" + Key(f), out var s) || FieldScripts.TryGetValue(Key(f), out s) ? Script(s) : null;
		EngineHost.FieldValue = (c, f) => FieldValues.TryGetValue(Key(f), out var v) ? v()
			: FieldParts.TryGetValue(Key(f), out var paths) ? (f.FieldType.IsArray ? Parts(c, f.FieldType.GetElementType(), paths)
				: f.FieldType.IsGenericType ? Activator.CreateInstance(f.FieldType, Parts(c, f.FieldType.GetGenericArguments()[0], paths)) : Parts(c, f.FieldType, paths).GetValue(0))
			: OwnFields.Contains(Key(f)) ? EngineHost.ComponentsOf(c.gameObject).FirstOrDefault(f.FieldType.IsInstanceOfType) ?? c.gameObject.AddComponent(f.FieldType)
			: HiddenFields.Contains(Key(f)) ? Hidden(Parts(c, f.FieldType, new[] { f.Name }).GetValue(0)) : null;
		Script("");
	}
}
