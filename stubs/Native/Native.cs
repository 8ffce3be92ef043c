// Stand-in for the native notification plug-in (Mix.Native): no device, so there are no pending
// local notifications or remote ones in a tray to clear.
using UnityEngine;

namespace Mix
{
	public static class Native
	{
		public static class Notification
		{
			public static void CancelAllLocalNotifications() { }
			public static void ClearAllRemoteNotifications() { }
		}
	}
}
