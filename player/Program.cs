// The player's command line: options, the boot, then one typed command a line from standard input; what changed
// on screen goes to standard output, Debug.Log and what the stand-ins are asked to standard error.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	const string Usage = "dotnet run --project player -- [--data DIR] [--language NAME] [--country CODE] [--account NAME] [--saves DIR] [--test-mode]";

	static int Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wordgame", "data");
		var language = SystemLanguage.English;
		string country = "US", account = "player", saves = null;
		bool testMode = false;
		for (int i = 0; i < args.Length; i++)
		{
			string value = i + 1 < args.Length ? args[i + 1] : null;
			if (args[i] == "--test-mode") { testMode = true; continue; }
			switch (args[i])
			{
				case "--data" when value != null: data = Path.GetFullPath(value); break;
				case "--language" when Enum.TryParse(value, true, out language): break;
				case "--country" when value != null: country = value; break;
				case "--account" when value != null: account = value; break;
				case "--saves" when value != null: saves = Path.GetFullPath(value); break;
				default: Console.Error.WriteLine(Usage); return 2;
			}
			i++;
		}
		var player = Player.Boot(data, language, country, account, saves, testMode);
		Console.Write(player.Output);
		string line;
		while (!player.Ended && (line = Console.ReadLine()) != null)
			Console.Write(player.Run(line));
		if (!player.Ended) player.Run("quit");
		return 0;
	}
}
