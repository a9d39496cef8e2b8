// Stands in for the game's save server, reached as a client library: it keeps each account's saved
// progress (levels of the seven languages, coins, purchases) in a file <account>.txt in StandIns.Host.SaveFolder.
using System;
using System.IO;
using System.Linq;
using StandIns;

namespace SaveServer
{
	public static class SaveClient
	{
		// null when the account has saved nothing
		public static int[] Load(string account)
		{
			string path = Path.Combine(Host.SaveFolder, account + ".txt");
			Host.Record("SaveServer: load " + account);
			return File.Exists(path) ? File.ReadAllText(path).Split(',').Select(int.Parse).ToArray() : null;
		}

		public static void Save(string account, int[] data)
		{
			Directory.CreateDirectory(Host.SaveFolder);
			File.WriteAllText(Path.Combine(Host.SaveFolder, account + ".txt"), string.Join(",", data));
			Host.Record("SaveServer: save " + account + " " + string.Join(",", data));
		}
	}
}
