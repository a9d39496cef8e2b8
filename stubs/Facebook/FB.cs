// Stands in for the Facebook SDK's sign-in (Facebook.Unity). Nobody is logged in until a login is asked
// for; then, after a moment of game time (the sign-in dialog), the phone's account (StandIns.Host.Account)
// is logged in, or the login fails if it has none. The login is kept on the phone (a file beside PlayerPrefs)
// until a log-out, and known again when the SDK is initialized (FB.Init) at the next launch.
using System;
using System.Collections.Generic;
using System.IO;
using StandIns;

namespace Facebook.Unity
{
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken;
		public string UserId;
	}

	public class LoginResult
	{
		public string Error;
	}

	public delegate void InitDelegate();

	public static class FB
	{
		static string TokenPath => Path.Combine(UnityEngine.Application.persistentDataPath, "FacebookAccessToken");

		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		public static void Init(InitDelegate onInitComplete)
		{
			if (File.Exists(TokenPath))
				AccessToken.CurrentAccessToken = new AccessToken { UserId = File.ReadAllText(TokenPath) };
			onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<LoginResult> callback)
		{
			DG.Tweening.DOTween.Sequence().AppendInterval(0.5f).AppendCallback(() =>
			{
				Host.Record("Facebook: login " + (string.IsNullOrEmpty(Host.Account) ? "failed (no account)" : Host.Account));
				if (!string.IsNullOrEmpty(Host.Account))
				{
					AccessToken.CurrentAccessToken = new AccessToken { UserId = Host.Account };
					Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
					File.WriteAllText(TokenPath, Host.Account);
				}
				callback(new LoginResult { Error = IsLoggedIn ? null : "no account on this phone" });
			});
		}

		public static void LogOut()
		{
			Host.Record("Facebook: logout");
			AccessToken.CurrentAccessToken = null;
			File.Delete(TokenPath);
		}
	}
}
