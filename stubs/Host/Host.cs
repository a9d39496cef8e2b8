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
		public static string Country;
		public static string DeviceBrand;
		// the phone's system volume of the music stream
		public static int AudioVolume;
		// the account the phone signs in to Facebook with; none: a login fails
		public static string Account;
		// where the save server keeps each account's progress (shared by every --data folder)
		public static string SaveFolder;

		public static readonly List<string> Asked = new List<string>();

		// A new app run (EngineHost.Reset): the settings back to a plain run's (Player.Boot sets its options after this),
		// nothing asked yet, nobody logged in, the store unpaid, videos watched to the end.
		public static void Reset()
		{
			Country = "US";
			DeviceBrand = "Google";
			AudioVolume = 10;
			Account = "player";
			SaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wordgame", "saveserver");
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
