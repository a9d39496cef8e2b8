// Stand-in for the Unity runtime itself (not an API the scripts see): the scene's object tree, the life cycle
// called by reflection (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), the player loop
// with simulated time, coroutines, Invoke, Destroy at end of frame, Instantiate as a deep copy, scene loads,
// and the filling of serialized fields that a scene file would have done. The host drives it via EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<Transform> roots = new List<Transform>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static List<MonoBehaviour> queued = new List<MonoBehaviour>();
		static List<Component> toFill = new List<Component>();
		static List<FieldInfo> filling = new List<FieldInfo>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int makingAsset, building, frameCount;
		static bool deferFill;
		internal static float time, realtime, deltaTime, fixedTime;
		internal static string activeScene = "";

		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }

		internal static void Reset()
		{
			// the last run's objects are gone: the game's static references to them compare equal to null
			foreach (var g in AllObjects().ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			roots = new List<Transform>(); behaviours = new List<MonoBehaviour>(); coroutines = new List<Coroutine>();
			invokes = new List<Invocation>(); destroys = new List<(Object, float)>(); queued = new List<MonoBehaviour>();
			toFill = new List<Component>(); filling = new List<FieldInfo>(); loads = new List<AsyncOperation>();
			makingAsset = building = frameCount = 0; deferFill = false;
			time = realtime = deltaTime = fixedTime = 0; activeScene = "";
		}

		// ---- the tree ----
		internal static IEnumerable<Transform> Tree(Transform t)
		{
			var list = new List<Transform>();
			void Walk(Transform x) { list.Add(x); foreach (var c in x.children) Walk(c); }
			Walk(t);
			return list;
		}
		internal static IEnumerable<GameObject> AllObjects() => roots.ToList().SelectMany(Tree).Select(t => t.gameObject);

		internal static GameObject Find(string name)
		{
			var parts = name.TrimStart('/').Split('/');
			foreach (var g in AllObjects())
			{
				if (g.name != parts[0] || !g.activeInHierarchy || name.StartsWith("/") && g.transform.parent != null) continue;
				var t = g.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
					t = t.children.Find(c => c.name == parts[i] && c.gameObject.activeInHierarchy);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		// ---- life cycle ----
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var m)) return m;
			for (var t = type; t != null && m == null && IsGameType(t); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}

		internal static void Call(object target, string name, params object[] args)
		{
			var mi = FindMethod(target.GetType(), name, args.Length);
			if (mi == null) return;
			try
			{
				if (mi.Invoke(target, args) is IEnumerator e && target is MonoBehaviour m && m.go.activeInHierarchy) StartCoroutine(m, e, null);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		internal static void Refresh(MonoBehaviour m)
		{
			if (building > 0 || m.destroyed || m.go.asset) return;
			bool active = m.go.activeInHierarchy;
			if (active && !m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
				if (m.destroyed) return;
				active = m.go.activeInHierarchy;
			}
			bool want = active && m.enabled && m.awoken;
			if (want && !m.enableCalled) { m.enableCalled = true; Call(m, "OnEnable"); }
			else if (!want && m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable"); }
			if (!active) coroutines.RemoveAll(c => c.owner == m);
		}

		internal static void Refresh(Transform t)
		{
			if (building > 0) return;
			foreach (var x in Tree(t))
				foreach (var c in x.gameObject.components.ToArray())
					if (c is MonoBehaviour m) Refresh(m);
		}

		static void Flush()
		{
			while (queued.Count > 0)
			{
				var list = queued.ToList();
				queued.Clear();
				foreach (var m in list) Refresh(m);
			}
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!go.components.Any(r.type.IsInstanceOfType)) AddComponent(go, r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			building++;
			try
			{
				if (c is MonoBehaviour m && !go.asset) { behaviours.Add(m); queued.Add(m); }
				if (deferFill) toFill.Add(c); else FillFields(c);
			}
			finally { building--; }
			if (building == 0) Flush();
			return c;
		}

		// ---- serialized fields: what a scene file or prefab would have filled ----
		static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
		internal static FieldInfo[] SerializedFields(Type type)
		{
			if (serialized.TryGetValue(type, out var r)) return r;
			var list = new List<FieldInfo>();
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))) list.Add(f);
			return serialized[type] = list.ToArray();
		}

		static bool IsGameType(Type t) => t.Assembly != typeof(Engine).Assembly && !t.Assembly.GetName().Name.StartsWith("System");
		static bool IsSerializableClass(Type t) => t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
			&& (IsGameType(t) || t.Assembly == typeof(Engine).Assembly) && t.GetConstructor(Type.EmptyTypes) != null;

		static void FillFields(Component c)
		{
			if (!IsGameType(c.GetType())) return;
			foreach (var f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				var v = EngineHost.FieldValue?.Invoke(c, f) ?? DefaultValue(c, f);
				if (v != null && v != EngineHost.Empty) f.SetValue(c, v);
			}
		}

		static object DefaultValue(Component c, FieldInfo f)
		{
			var ft = f.FieldType;
			if (ft == typeof(string)) return "";
			if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
			if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) return FieldObject(c, f);
			if (typeof(ScriptableObject).IsAssignableFrom(ft) && !ft.IsAbstract) return ScriptableObject.CreateInstance(ft);
			if (!typeof(Object).IsAssignableFrom(ft) && IsSerializableClass(ft)) return Activator.CreateInstance(ft);
			return null;
		}

		static object FieldObject(Component owner, FieldInfo f)
		{
			var ft = f.FieldType;
			var script = EngineHost.FieldScript?.Invoke(f);
			bool prefab = EngineHost.IsPrefabField?.Invoke(f) == true, asset = prefab || owner.go.asset;
			if (!prefab && script == null && ft != typeof(GameObject) && IsGameType(ft))
			{
				var scope = owner.go.asset ? Tree(owner.transform.root).Select(t => t.gameObject) : AllObjects();
				var existing = scope.SelectMany(g => g.components).FirstOrDefault(x => x.GetType() == ft && !x.destroyed);
				if (existing != null) return existing;
			}
			var carry = script ?? (ft != typeof(GameObject) && !ft.IsAbstract ? ft : null);
			if (ft != typeof(GameObject) && carry == null || filling.Contains(f)) return null;
			filling.Add(f);
			makingAsset += asset ? 1 : 0;
			try
			{
				var g = prefab ? null : owner.transform.children.Find(x => x.name == f.Name)?.gameObject;
				if (g == null)
				{
					g = new GameObject(f.Name);
					if (!prefab) g.transform.SetParent(owner.transform, false);
				}
				if (carry != null && !g.components.Any(carry.IsInstanceOfType)) g.AddComponent(carry);
				return ft == typeof(GameObject) ? g : (object)g.GetComponent(ft);
			}
			finally { makingAsset -= asset ? 1 : 0; filling.Remove(f); }
		}

		// ---- Instantiate: a deep copy of the object and its children ----
		static readonly object Skip = new object();
		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			var t = v.GetType();
			if (v is Array a)
			{
				var r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var r = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) r.Add(CopyValue(x, map));
				return r;
			}
			if (IsSerializableClass(t))
			{
				var r = Activator.CreateInstance(t);
				CopyFields(v, r, map);
				return r;
			}
			return Skip;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (var f in SerializedFields(from.GetType()))
			{
				var v = CopyValue(f.GetValue(from), map);
				if (v != Skip) f.SetValue(to, v);
			}
		}

		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
		{
			if (original is ScriptableObject so)
			{
				var copy = ScriptableObject.CreateInstance(so.GetType());
				CopyFields(so, copy, new Dictionary<Object, Object>());
				return copy;
			}
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject root;
			try
			{
				GameObject Clone(Transform st, Transform newParent)
				{
					var sg = st.gameObject;
					var g = new GameObject(sg.name) { tag = sg.tag, m_Active = sg.m_Active };
					var t = (RectTransform)g.transform;
					var s = (RectTransform)st;
					t.localPosition = s.localPosition; t.localScale = s.localScale; t.localEulerAngles = s.localEulerAngles;
					t.sizeDelta = s.sizeDelta;
					map[sg] = g; map[st] = t;
					if (newParent != null) t.SetParent(newParent, false);
					foreach (var c in sg.components)
					{
						if (c is Transform || c.destroyed) continue;
						var nc = (Component)Activator.CreateInstance(c.GetType(), true);
						nc.go = g;
						g.components.Add(nc);
						map[c] = nc;
						if (nc is MonoBehaviour m) { behaviours.Add(m); queued.Add(m); }
					}
					foreach (var child in st.children.ToList()) Clone(child, t);
					return g;
				}
				root = Clone(source.transform, null);
				root.name = source.name + "(Clone)";
				foreach (var kv in map.ToList())
					if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map);
				if (parent != null) root.transform.SetParent(parent, worldPositionStays);
			}
			finally { building--; }
			if (building == 0) Flush();
			return map[original];
		}

		// ---- Destroy ----
		internal static void Destroy(Object obj, float delay)
		{
			if (obj != null) destroys.Add((obj, time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				var tree = Tree(g.transform).ToList();
				var scripts = tree.SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>().ToList();
				foreach (var m in scripts) if (m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable"); }
				foreach (var m in scripts) if (m.awoken && !m.destroyed) Call(m, "OnDestroy");
				if (g.transform.m_Parent != null) g.transform.m_Parent.children.Remove(g.transform); else roots.Remove(g.transform);
				foreach (var t in tree)
				{
					t.gameObject.destroyed = true;
					foreach (var c in t.gameObject.components) Forget(c);
				}
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour m)
				{
					if (m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable"); }
					if (m.awoken) Call(m, "OnDestroy");
				}
				c.go.components.Remove(c);
				Forget(c);
			}
			else if (!(obj is Component)) obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour m)
			{
				behaviours.Remove(m);
				coroutines.RemoveAll(x => x.owner == m);
				invokes.RemoveAll(x => x.owner == m);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = m, routine = routine, methodName = methodName };
			if (!m.go.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the game object '{m.name}' is inactive!");
				return c;
			}
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frameCount;
			while (c.stack.Count > 0)
			{
				var e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); coroutines.Remove(c); return; }
				if (!coroutines.Contains(c)) return;
				if (!more) { c.stack.Pop(); continue; }
				var y = e.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitingFor = y;
				if (y is WaitForSeconds w) c.resumeAt = time + w.seconds;
				else if (y is WaitForSecondsRealtime wr) c.resumeAt = realtime + wr.seconds;
				return;
			}
			coroutines.Remove(c);
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			var y = c.waitingFor;
			if (y is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || c.frame == frameCount) return false;
			if (y is WaitForSeconds) return time >= c.resumeAt;
			if (y is WaitForSecondsRealtime) return realtime >= c.resumeAt;
			if (y is Coroutine other) return !coroutines.Contains(other);
			if (y is AsyncOperation op) return op.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var c in coroutines.ToList())
				if (coroutines.Contains(c) && Ready(c, endOfFrame)) Step(c);
		}

		// ---- scenes ----
		internal static void LoadNow(string name)
		{
			foreach (var r in roots.ToList()) if (!r.gameObject.keep) DestroyNow(r.gameObject);
			activeScene = name;
			building++;
			deferFill = true;
			try { EngineHost.SceneBuilder?.Invoke(name); }
			catch (Exception ex) { Debug.LogException(ex); }
			finally
			{
				deferFill = false;
				try { foreach (var c in toFill.ToList()) if (!c.destroyed) FillFields(c); }
				finally { toFill.Clear(); building--; }
			}
			Flush();
		}

		static void ProcessLoads()
		{
			if (loads.Count == 0) return;
			var op = loads[0];
			if (!op.allowSceneActivation || op.frame == frameCount) return;
			loads.RemoveAt(0);
			LoadNow(op.scene);
			op.isDone = true;
		}

		// ---- the player loop: one frame of 1/60 s ----
		internal const float FrameTime = 1 / 60f, FixedStep = 0.02f;
		internal static void Frame()
		{
			frameCount++;
			deltaTime = FrameTime;
			time += deltaTime;
			realtime += FrameTime;
			foreach (var m in behaviours.ToList())
				if (!m.started && !m.destroyed && m.awoken && m.isActiveAndEnabled) { m.started = true; Call(m, "Start"); }
			// FixedUpdate at Unity's fixed step (0.02 s), as many times as the frame's time holds
			for (; fixedTime + FixedStep <= time; fixedTime += FixedStep)
				foreach (var m in behaviours.ToList())
					if (m.started && !m.destroyed && m.isActiveAndEnabled) Call(m, "FixedUpdate");
			foreach (var m in behaviours.ToList())
				if (m.started && !m.destroyed && m.isActiveAndEnabled) Call(m, "Update");
			foreach (var i in invokes.ToList())
			{
				if (time < i.due || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				Call(i.owner, i.method);
			}
			RunCoroutines(false);
			DG.Tweening.DOTween.Tick(deltaTime, FrameTime);
			foreach (var m in behaviours.ToList())
				if (m.started && !m.destroyed && m.isActiveAndEnabled) Call(m, "LateUpdate");
			RunCoroutines(true);
			foreach (var d in destroys.ToList())
				if (d.due <= time) { destroys.Remove(d); DestroyNow(d.obj); }
			ProcessLoads();
			Input.EndFrame();
		}
	}
}
