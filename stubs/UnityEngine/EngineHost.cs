// NOT part of Unity: the host's API to the engine stand-in, for the player (player/) and the tests.
// It resets the engine between in-process runs, sets the phone's settings and the hooks that stand for scene
// files and prefabs, runs frames, delivers input and reads what is on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Builds a scene's root objects and their scripts (scene name -> objects); serialized fields are filled after.
		public static Action<string> SceneBuilder;
		// Resources.Load of a prefab by path: an object made with MakePrefab (asked at each load: it may depend on the game's state).
		public static Func<string, GameObject> PrefabLoader;
		// Whether a serialized field holds a prefab (its object is only copied by Instantiate).
		public static Func<FieldInfo, bool> IsPrefabField;
		// The script a field's object (or prefab) must carry, or null for the field's own type.
		public static Func<FieldInfo, Type> FieldScript;
		// A value the scene file would hold for a serialized field of a script (a sprite array, an array of the object's
		// children, say), Empty where the file leaves it empty (the code sets it), or null for the rules above.
		public static Func<Component, FieldInfo, object> FieldValue;
		public static readonly object Empty = new object();
		// The server that every WWW request goes to, whatever host its URL names.
		public static string ServerAddress = "http://127.0.0.1:8765";
		// Errors and exceptions logged by the game (Debug.LogError, exceptions in scripts).
		public static readonly List<string> Errors = new List<string>();
		// Set when the game calls Application.Quit.
		public static bool QuitRequested;

		// Starts afresh: no objects, time 0, PlayerPrefs read again from dataPath, the given phone language; Random seeded
		// anew as at each launch of the app, or with a test's seed.
		public static void Reset(string dataPath, SystemLanguage language = SystemLanguage.English, int? seed = null)
		{
			Engine.Reset();
			DG.Tweening.DOTween.Reset();
			PlayerPrefs.Reset();
			Resources.Reset();
			Input.Reset();
			EventSystem.system = null;
			EventSystem.pointed = null;
			Random.Reset(seed);
			StandIns.Host.Reset();
			Errors.Clear();
			QuitRequested = false;
			Application.persistentDataPath = dataPath;
			Application.systemLanguage = language;
			FreshStatics();
		}

		// A new app run is a new process: the game's scripts' (Assembly-CSharp's) static fields start afresh, their
		// static initializers run again.
		static void FreshStatics()
		{
			var game = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Game");
			foreach (var t in game?.GetTypes() ?? Type.EmptyTypes)
			{
				if (t.ContainsGenericParameters || t.Name.StartsWith("<PrivateImplementationDetails>")) continue;
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				// the static constructor's body, called directly (reflection runs a type's initializer only once)
				if (t.TypeInitializer != null)
					try { unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); } }
					catch (Exception e) { Debug.LogException(e); }
			}
		}

		// A prefab asset: an object outside the scene whose scripts never run; Instantiate copies it.
		public static GameObject MakePrefab(string name, params Type[] scripts)
		{
			Engine.makingAsset++;
			try { return new GameObject(name, scripts); }
			finally { Engine.makingAsset--; }
		}

		public static void LoadScene(string name) => Engine.LoadNow(name);
		// The app ends as Unity ends it: OnApplicationQuit, then OnDisable and OnDestroy of every live object; then
		// PlayerPrefs are written to disk.
		public static void Quit()
		{
			foreach (var m in Engine.behaviours.ToList()) if (!m.destroyed && m.awoken) Engine.Call(m, "OnApplicationQuit");
			foreach (var r in Engine.roots.ToList()) Engine.DestroyNow(r.gameObject);
			PlayerPrefs.Save();
		}
		public static string ActiveScene => Engine.activeScene;
		public static void RunFrames(int frames) { for (int i = 0; i < frames; i++) Engine.Frame(); }
		public static void RunSeconds(float seconds) => RunFrames((int)Math.Ceiling(seconds / Engine.FrameTime));

		// The objects of the scene (and those kept across scenes), depth first in sibling order.
		public static IEnumerable<GameObject> ActiveObjects => Engine.AllObjects().Where(g => g.activeInHierarchy);
		public static string TextOf(GameObject go) => go.components.OfType<Text>().FirstOrDefault()?.text;
		// The components an object carries (GetComponent would add a missing one).
		public static IEnumerable<Component> ComponentsOf(GameObject go) => go.components.Where(c => !c.destroyed);

		// ---- input for the next frame ----
		public static void Key(KeyCode key) => Input.keysDown.Add(key);
		public static void Pause(bool paused)
		{
			foreach (var m in Engine.behaviours.ToList()) if (!m.destroyed && m.awoken) Engine.Call(m, "OnApplicationPause", paused);
		}

		// Pointer down on an object: mouse and touch state, IPointerDownHandler up its parents, OnMouseDown.
		public static void Press(GameObject go)
		{
			Pointer(go, TouchPhase.Began);
			Input.down[0] = Input.held[0] = true;
			Send<IPointerDownHandler>(go, (h, e) => h.OnPointerDown(e));
			Mouse(go, "OnMouseDown");
		}
		// The held pointer moves onto another object: OnMouseEnter and IPointerEnterHandler there.
		public static void Enter(GameObject go)
		{
			Pointer(go, TouchPhase.Moved);
			Send<IPointerEnterHandler>(go, (h, e) => h.OnPointerEnter(e));
			Mouse(go, "OnMouseEnter");
		}
		// Pointer up over an object: IPointerUpHandler, OnMouseUp on the pressed object, and a click if asked.
		public static void Release(GameObject pressed, GameObject over, bool click)
		{
			Pointer(over ?? pressed, TouchPhase.Ended);
			Input.held[0] = false; Input.up[0] = true;
			if (pressed != null)
			{
				Send<IPointerUpHandler>(pressed, (h, e) => h.OnPointerUp(e));
				Mouse(pressed, "OnMouseUp");
			}
			if (click && over != null) { Send<IPointerClickHandler>(over, (h, e) => h.OnPointerClick(e)); Mouse(over, "OnMouseUpAsButton"); }
		}

		static void Pointer(GameObject go, TouchPhase phase)
		{
			if (go != null) Input.mousePosition = go.transform.position;
			EventSystem.pointed = go;
			var touch = new Touch { phase = phase };
			if (Input.touchList.Count == 0) Input.touchList.Add(touch); else Input.touchList[0] = touch;
		}
		static void Send<T>(GameObject go, Action<T, PointerEventData> call) where T : class
		{
			for (var t = go.transform; t != null; t = t.parent)
			{
				var handlers = t.gameObject.components.OfType<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList();
				if (handlers.Count == 0) continue;
				var e = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
				foreach (var h in handlers)
					try { call(h, e); } catch (Exception ex) { Debug.LogException(ex); }
				return;
			}
		}
		static void Mouse(GameObject go, string message)
		{
			if (!go.activeInHierarchy) return;
			foreach (var m in go.components.OfType<MonoBehaviour>().ToList()) if (m.isActiveAndEnabled) Engine.Call(m, message);
		}
	}
}
