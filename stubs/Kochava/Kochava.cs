// Stands in for the Kochava tracker: each event sent is recorded and printed to standard error.
using StandIns;

namespace Kochava
{
	public enum EventType { Purchase }

	public class Event
	{
		public EventType type;
		public double price;
		public string currency;
		public string name;

		public Event(EventType type) { this.type = type; }
	}

	public static class Tracker
	{
		public static void SendEvent(Event e) => Host.Record(string.Format("Kochava: {0} {1} {2} {3}", e.type, e.name, e.price, e.currency));
	}
}
