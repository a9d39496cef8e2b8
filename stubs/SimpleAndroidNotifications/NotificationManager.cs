// Stands in for Simple Android Notifications: the phone's scheduled notifications, recorded and printed.
using System;
using StandIns;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell }

	public static class NotificationManager
	{
		public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
			=> Host.Record(string.Format("Notification in {0}: {1}: {2}", delay, title, message));

		public static void CancelAll() => Host.Record("Notification: cancel all");
	}
}
