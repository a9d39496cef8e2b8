// Stand-in for UnityEngine.WWW: a real HTTP GET done at once and blocking,
// with a short timeout, to the host's server address (EngineHost.ServerAddress) instead of the host named in
// the URL, so no run calls an address written in the code.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
		public string text { get; } = "";
		public string error { get; }
		public bool isDone => true;

		public WWW(string url)
		{
			try
			{
				var uri = new UriBuilder(url);
				var server = new Uri(EngineHost.ServerAddress);
				uri.Scheme = server.Scheme; uri.Host = server.Host; uri.Port = server.Port;
				using var response = client.GetAsync(uri.Uri).GetAwaiter().GetResult();
				text = System.Text.Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
				if (!response.IsSuccessStatusCode) error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
			}
			catch (Exception e) { error = e.Message; }
		}
		public void Dispose() { }
	}
}
