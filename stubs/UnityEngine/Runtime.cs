// Stand-in for Unity's runtime services: Application, Screen, Time, Debug, Input (set by the host through
// EngineHost) and their enums (RuntimePlatform, SystemLanguage, NetworkReachability, KeyCode, TouchPhase).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian,
		Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish,
		Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}
	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;
		public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
		public static string persistentDataPath { get; internal set; } = "";
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string identifier => "com.crossword.bible.cookies.find.english";
		public static void OpenURL(string url) => Console.Error.WriteLine("Application.OpenURL: " + url);
		// The app asks to end: the host sees it in EngineHost.QuitRequested.
		public static void Quit() { EngineHost.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
		public static float dpi { get; internal set; } = 420;
	}

	public static class Time
	{
		public static float deltaTime => Engine.deltaTime;
		public static float time => Engine.time;
		public static float realtimeSinceStartup => Engine.realtime;
	}

	// Log lines go to standard error; exceptions and errors are also kept for the host (EngineHost.Errors).
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); EngineHost.Errors.Add(message?.ToString()); }
		public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); EngineHost.Errors.Add(e.ToString()); }
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	// Pointer and keys as the host sets them for the coming frame; the down/up edges last one frame.
	public static class Input
	{
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonDown(int button) => down[button];
		public static bool GetMouseButtonUp(int button) => up[button];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static int touchCount => touchList.Count;
		public static Touch GetTouch(int index) => touchList[index];

		internal static void EndFrame()
		{
			down = new bool[3]; up = new bool[3];
			keysDown.Clear();
			for (int i = touchList.Count - 1; i >= 0; i--)
			{
				var t = touchList[i];
				if (t.phase == TouchPhase.Ended) touchList.RemoveAt(i);
				else { t.phase = TouchPhase.Stationary; touchList[i] = t; }
			}
		}
		internal static void Reset() { held = new bool[3]; mousePosition = Vector3.zero; touchList.Clear(); EndFrame(); }
	}
}
