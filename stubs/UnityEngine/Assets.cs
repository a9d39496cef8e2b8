// Stand-in for Unity's saved data and assets: PlayerPrefs (a JSON file under Application.persistentDataPath),
// Resources.Load (text assets from the build output's Resources/ folder, prefabs through the host's hook,
// blank sprites, audio clips and ScriptableObjects), TextAsset, Sprite, AudioClip, ScriptableObject, JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Kept by kind, as Unity does: a key read as another kind gives the default.
		class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, float> floats { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
		static Store store;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Store S => store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
		internal static void Reset() { store = null; }

		public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => S.floats.TryGetValue(key, out var v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) { DeleteKey(key); S.ints[key] = value; }
		public static void SetFloat(string key, float value) { DeleteKey(key); S.floats[key] = value; }
		public static void SetString(string key, string value) { DeleteKey(key); S.strings[key] = value ?? ""; }
		public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);
		public static void DeleteKey(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(S));
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] bytes;
		public string text => Encoding.UTF8.GetString(bytes);
		internal TextAsset(byte[] bytes) { this.bytes = bytes; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = type.Name;
			Engine.Call(so, "Awake");
			Engine.Call(so, "OnEnable");
			return so;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		internal static void Reset() => cache.Clear();

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			path = path.Replace('\\', '/');
			var key = type.Name + ":" + path;
			if (cache.TryGetValue(key, out var hit) && hit != null) return hit;
			Object r = null;
			var name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				foreach (var ext in new[] { ".txt", ".json", ".bytes" })
				{
					var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file)) { r = new TextAsset(File.ReadAllBytes(file)) { name = name }; break; }
				}
			}
			if (r == null && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			{
				var go = EngineHost.PrefabLoader?.Invoke(path);
				r = go == null ? null : type == typeof(GameObject) || type == typeof(Object) ? go : (Object)go.GetComponent(type);
			}
			else if (type == typeof(Sprite)) r = new Sprite { name = name };
			else if (type == typeof(AudioClip)) r = new AudioClip { name = name };
			else if (typeof(ScriptableObject).IsAssignableFrom(type)) r = ScriptableObject.CreateInstance(type);
			if (!(r is GameObject || r is Component)) cache[key] = r; // prefabs: the host's loader keeps them
			return r;
		}
	}

	// JSON over public fields (and [Serializable] classes), as Unity's JsonUtility writes and reads them.
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}
}
