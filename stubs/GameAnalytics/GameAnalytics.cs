// Stands in for the GameAnalytics SDK: each design event is recorded and printed to standard error.
using StandIns;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName) => Host.Record("GameAnalytics: " + eventName);
	}
}
