// Not vendor code: the host's settings for the stand-ins of the outside SDKs and the phone (the phone's
// country and brand, the phone's Facebook account, the save server's folder), set by the player from its
// options, and the record of what those stand-ins are asked (each line also goes to standard error).
using System;
using System.Collections.Generic;
using System.IO;

namespace StandIns
{
	public static class Host
	{
		// the phone's SIM country and its language's country (--country)
		public static string Country = "US";
		public static string DeviceBrand = "Google";
		// the phone's system volume of the music stream
		public static int AudioVolume = 10;
		// the account the phone signs in to Facebook with; none: a login fails
		public static string Account = "player";
		// where the save server keeps each account's progress (shared by every --data folder)
		public static string SaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wordgame", "saveserver");

		public static readonly List<string> Asked = new List<string>();

		// A new app run (EngineHost.Reset): nothing asked yet, nobody logged in, the store unpaid, videos watched to the end.
		public static void Reset()
		{
			Asked.Clear();
			Facebook.Unity.AccessToken.CurrentAccessToken = null;
			UnityEngine.Purchasing.UnityPurchasing.AcceptNextPurchase = false;
			ConfigUtility.ConfigUtilityClient.CloseNextVideo = false;
		}

		public static void Record(string what)
		{
			Asked.Add(what);
			Console.Error.WriteLine(what);
		}
	}
}
