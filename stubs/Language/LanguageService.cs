// Stands in for the Language localisation plugin: the UI strings of the current language (the "language"
// pref, 0..6 in ReadPuzzle's order) from <Folder>/strings.txt in the game's Resources, one key=value a line.
using System.Collections.Generic;
using UnityEngine;

namespace Language
{
	public class LanguageService
	{
		public static readonly LanguageService Instance = new LanguageService();

		static readonly string[] Folders = { "English", "German", "French", "Italy", "Spain", "Holland", "Denmark" };
		readonly Dictionary<int, Dictionary<string, string>> strings = new Dictionary<int, Dictionary<string, string>>();

		public string GetStringByKey(string key, string fallback = "")
		{
			int n = PlayerPrefs.GetInt("language");
			if (!strings.TryGetValue(n, out var table))
				strings[n] = table = Read(Folders[n]);
			if (table.TryGetValue(key, out var value))
				return value;
			return string.IsNullOrEmpty(fallback) ? key : fallback;
		}

		static Dictionary<string, string> Read(string folder)
		{
			var table = new Dictionary<string, string>();
			var asset = Resources.Load<TextAsset>(folder + "/strings");
			if (asset == null)
				return table;
			foreach (var line in asset.text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					table[line.Substring(0, eq)] = line.Substring(eq + 1).TrimEnd('\r').Replace("\\n", "\n");
			}
			return table;
		}
	}
}
