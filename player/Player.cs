// The host (Unity's part, not the game's): boots the game's first scene, runs the frame loop, delivers the
// typed commands (the user's taps) and tells what changed on screen. The scenes and prefabs are in Scenes.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using StandIns;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	// Seconds of frames run after each command (the popups' and buttons' animations end) and at the boot
	// (the boot scene, then the start screen with its splash).
	public const float Settle = 1f, BootTime = 4f;

	View shown = new View();
	// What the boot or the last command printed.
	public string Output { get; private set; }
	// The app has ended (quit, or the game asked to end).
	public bool Ended { get; private set; }

	// Starts the game afresh: PlayerPrefs in dataDir; the phone's language and country; the phone's Facebook account
	// ("" none); the save server's folder (null: the stand-in's default); a test build (ShareClass.TestMode).
	public static Player Boot(string dataDir, SystemLanguage language = SystemLanguage.English, string country = "US", string account = "player", string saves = null, bool testMode = false)
	{
		EngineHost.Reset(dataDir, language);
		ShareClass.TestMode = testMode;
		Host.Country = country;
		Host.Account = account;
		if (saves != null) Host.SaveFolder = saves;
		Scenes.Install();
		var p = new Player();
		EngineHost.LoadScene(Scenes.First);
		EngineHost.RunSeconds(BootTime);
		p.Output = p.Changes();
		return p;
	}

	// One typed command; returns what changed on screen (or what `show` lists).
	public string Run(string line)
	{
		var words = Split(line);
		if (words.Count == 0 || Ended) return Output = "";
		var args = words.Skip(1).ToArray();
		string error = null;
		switch (words[0])
		{
			case "call": error = Call(args); break;
			case "tap": error = Tap(args.FirstOrDefault()); break;
			case "swipe": error = Swipe(args.FirstOrDefault() ?? ""); break;
			case "type": error = Type(args); break;
			case "back": EngineHost.Key(KeyCode.Escape); EngineHost.RunSeconds(Settle); break;
			case "pause": EngineHost.Pause(true); break;
			case "resume": EngineHost.Pause(false); EngineHost.RunSeconds(Settle); break;
			case "wait":
				if (args.Length == 1 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var s)) EngineHost.RunSeconds(s);
				else error = "wait SECONDS";
				break;
			case "show": return Output = Show(args.FirstOrDefault());
			case "quit": EngineHost.Quit(); Ended = true; return Output = "quit\n";
			default: error = "unknown command: " + words[0]; break;
		}
		var sb = new StringBuilder(error == null ? "" : "! " + error + "\n");
		sb.Append(Changes());
		if (EngineHost.QuitRequested) { EngineHost.Quit(); Ended = true; sb.Append("quit\n"); }
		return Output = sb.ToString();
	}

	// `call Script.method args`: the tap on a button wired to that public method of the live script (`Script#N`: the
	// N-th live one, in the order `show` lists them); a button hidden or not interactable (or in a group that isn't) does nothing.
	static string Call(string[] args)
	{
		var parts = args.FirstOrDefault()?.Split('.');
		if (parts?.Length != 2) return "call Script[#N].method [args]";
		var which = parts[0].Split('#');
		int nth = 1;
		if (which.Length > 2 || which.Length == 2 && (!int.TryParse(which[1], out nth) || nth < 1)) return "call Script[#N].method [args]";
		var type = Scenes.Script(which[0]);
		if (type == null) return "no script " + which[0];
		var values = args.Skip(1).ToArray();
		var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
			.FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == values.Length);
		if (method == null) return $"no public {parts[1]} with {values.Length} argument(s) in {parts[0]}";
		var target = method.IsStatic ? null : Live(type).Skip(nth - 1).FirstOrDefault();
		if (!method.IsStatic && target == null) return "no live " + parts[0] + " on screen";
		if (target != null && !Interactable(Scenes.ButtonOf(target, method, values))) return parts[0] + " is not interactable";
		object[] converted;
		try { converted = method.GetParameters().Select((p, i) => Convert.ChangeType(values[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray(); }
		catch (Exception e) { return e.Message; }
		try { method.Invoke(target, converted); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		EngineHost.RunSeconds(Settle);
		return null;
	}

	static IEnumerable<Component> Live(Type type) =>
		EngineHost.ActiveObjects.SelectMany(EngineHost.ComponentsOf).Where(c => type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled));

	// The object is shown, and its own buttons and the canvas groups over it let it be tapped.
	static bool Interactable(GameObject go)
	{
		if (!go.activeInHierarchy) return false;
		if (EngineHost.ComponentsOf(go).OfType<Selectable>().Any(s => !s.interactable)) return false;
		for (var t = go.transform; t != null; t = t.parent)
			if (EngineHost.ComponentsOf(t.gameObject).OfType<CanvasGroup>().Any(g => !g.interactable)) return false;
		return true;
	}

	// `tap NAME`: pointer down, up and click on the active object of that name (or path a/b).
	static string Tap(string name)
	{
		var go = Find(name);
		if (go == null) return "nothing named " + name + " on screen";
		EngineHost.Press(go);
		EngineHost.RunFrames(1);
		EngineHost.Release(go, go, true);
		EngineHost.RunSeconds(Settle);
		return null;
	}

	static GameObject Find(string name) =>
		name == null ? null : EngineHost.ActiveObjects.FirstOrDefault(g => g.name == name || Path(g) == name || Path(g).EndsWith("/" + name));

	// `swipe LETTERS`: press the wheel's key of the first letter, move over the keys of the others, release.
	static string Swipe(string letters)
	{
		var keyType = Scenes.Script("KeyParent");
		var keys = EngineHost.ActiveObjects.SelectMany(EngineHost.ComponentsOf).Where(c => keyType != null && keyType.IsInstanceOfType(c)).ToList();
		var path = new List<GameObject>();
		foreach (var letter in letters)
		{
			var key = keys.FirstOrDefault(k => string.Equals((string)keyType.GetProperty("tvalue").GetValue(k), letter.ToString(), StringComparison.OrdinalIgnoreCase));
			if (key == null) return "no key " + letter + " on the wheel";
			keys.Remove(key);
			path.Add(key.gameObject);
		}
		if (path.Count == 0) return "swipe LETTERS";
		EngineHost.Press(path[0]);
		EngineHost.RunFrames(1);
		foreach (var go in path.Skip(1)) { EngineHost.Enter(go); EngineHost.RunFrames(1); }
		EngineHost.Release(path[0], path[path.Count - 1], false);
		EngineHost.RunSeconds(Settle);
		return null;
	}

	// `type NAME TEXT`: the field NAME (its text) now holds TEXT, as the user typed it.
	static string Type(string[] args)
	{
		if (args.Length < 2) return "type NAME TEXT";
		var go = Find(args[0]);
		var field = go == null ? null : EngineHost.ComponentsOf(go).OfType<Text>().FirstOrDefault();
		if (field == null) return "no field " + args[0] + " on screen";
		field.text = string.Join(" ", args.Skip(1));
		EngineHost.RunSeconds(Settle);
		return null;
	}

	// `show [NAME]`: the active objects (under NAME), indented, with their scripts, texts, images' sprites and
	// "(not interactable)" on a button or group that can't be tapped.
	static string Show(string name)
	{
		var sb = new StringBuilder();
		var roots = name == null ? EngineHost.ActiveObjects.Where(g => g.transform.parent == null) : new[] { Find(name) }.Where(g => g != null);
		void Walk(GameObject g, int depth)
		{
			var scripts = EngineHost.ComponentsOf(g).Where(c => !(c is Transform)).Select(c => c.GetType().Name);
			var text = Shown(g);
			sb.Append(' ', depth * 2).Append(g.name);
			if (scripts.Any()) sb.Append(" [").Append(string.Join(", ", scripts)).Append(']');
			if (!string.IsNullOrEmpty(text)) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
			var sprite = EngineHost.ComponentsOf(g).OfType<Image>().FirstOrDefault()?.sprite;
			if (sprite != null && sprite.name != text) sb.Append(" <").Append(sprite.name).Append('>');
			if (EngineHost.ComponentsOf(g).Any(c => c is Selectable b && !b.interactable || c is CanvasGroup cg && !cg.interactable)) sb.Append(" (not interactable)");
			sb.Append('\n');
			for (int i = 0; i < g.transform.childCount; i++)
				if (g.transform.GetChild(i).gameObject.activeInHierarchy) Walk(g.transform.GetChild(i).gameObject, depth + 1);
		}
		foreach (var r in roots) Walk(r, 0);
		return sb.Length == 0 ? "nothing named " + name + " on screen\n" : sb.ToString();
	}

	// What is on screen: the scene, the open popups, the texts shown (by object path).
	class View
	{
		public string scene = "";
		public List<string> popups = new List<string>();
		public Dictionary<string, string> texts = new Dictionary<string, string>();
	}

	static View Look()
	{
		var popup = Scenes.Script("tanchuang");
		var s = new View { scene = EngineHost.ActiveScene };
		foreach (var g in EngineHost.ActiveObjects)
		{
			if (popup != null && EngineHost.ComponentsOf(g).Any(popup.IsInstanceOfType)) s.popups.Add(g.name.Replace("(Clone)", ""));
			var text = Shown(g);
			if (!string.IsNullOrEmpty(text)) s.texts[Path(g)] = text;
		}
		return s;
	}

	// Lines: "scene NAME", "popups A, B" (or "popups none"), "PATH: text" for each text shown anew or changed,
	// "PATH: -" for a text no longer shown (in the same scene).
	string Changes()
	{
		var now = Look();
		var sb = new StringBuilder();
		bool newScene = now.scene != shown.scene;
		if (newScene) sb.Append("scene ").Append(now.scene).Append('\n');
		if (!now.popups.SequenceEqual(shown.popups)) sb.Append("popups ").Append(now.popups.Count == 0 ? "none" : string.Join(", ", now.popups)).Append('\n');
		foreach (var kv in now.texts)
			if (!shown.texts.TryGetValue(kv.Key, out var old) || old != kv.Value) sb.Append(kv.Key).Append(": ").Append(kv.Value.Replace("\n", "\\n")).Append('\n');
		if (!newScene)
			foreach (var k in shown.texts.Keys.Where(k => !now.texts.ContainsKey(k))) sb.Append(k).Append(": -\n");
		shown = now;
		return sb.ToString();
	}

	// An object's path; among siblings of the same name (the copies of a prefab) each is numbered: NAME#2.
	static string Path(GameObject g)
	{
		var parent = g.transform.parent;
		if (parent == null) return g.name;
		var same = Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject).Where(x => x.name == g.name).ToList();
		return Path(parent.gameObject) + "/" + g.name + (same.Count > 1 ? "#" + (same.IndexOf(g) + 1) : "");
	}

	// What an object shows: its text, or the letter its picture draws (the themes' look draws letters as pictures,
	// sprites named by the letter); nothing under a zero scale.
	static string Shown(GameObject g) => Flat(g) ? null : EngineHost.TextOf(g) ?? EngineHost.ComponentsOf(g).OfType<UnityEngine.UI.Image>()
		.FirstOrDefault(i => i.sprite != null && i.sprite.name.Length == 1 && i.color.a > 0)?.sprite.name;

	static bool Flat(GameObject g)
	{
		for (var t = g.transform; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0) return true;
		return false;
	}

	// Words split at spaces; "a quoted string" is one word.
	static List<string> Split(string line)
	{
		var words = new List<string>();
		var parts = (line ?? "").Split('"');
		for (int i = 0; i < parts.Length; i++)
			if (i % 2 == 1) words.Add(parts[i]);
			else words.AddRange(parts[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
		return words;
	}
}
