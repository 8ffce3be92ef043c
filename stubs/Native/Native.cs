// Stand-in for the native notification plug-in (Mix.Native): the device's pending local
// notifications and the remote ones in its notification tray, kept in memory.
using System.Collections.Generic;
using UnityEngine;

namespace Mix
{
	public static class Native
	{
		public static class Notification
		{
			public static readonly List<string> pendingLocal = new List<string>();
			public static readonly List<string> remoteInTray = new List<string>();

			public static void CancelAllLocalNotifications() { pendingLocal.Clear(); }
			public static void ClearAllRemoteNotifications() { remoteInTray.Clear(); }
		}
	}
}
