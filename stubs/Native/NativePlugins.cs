// Stand-in for the game's native plug-ins (NativePlugins): the home-screen shortcut, the push
// registration with the OS and the Facebook push event log. The host has no home screen or push
// service: each call is logged and counted.
using UnityEngine;

public static class NativePlugins
{
	public static int shortcutsCreated { get; private set; }
	public static int remoteNotificationRegistrations { get; private set; }

	public static void CreateShortCut()
	{
		shortcutsCreated++;
		Debug.Log("[Native] home-screen shortcut created");
	}

	public static void RegisterForRemoteNotification()
	{
		remoteNotificationRegistrations++;
		Debug.Log("[Native] registered for remote notifications");
	}

	public static void LogFacebookPushEvent()
	{
		Debug.Log("[Native] Facebook push event logged");
	}
}
