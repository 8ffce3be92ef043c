/*
 * Starts a Flurry analytics session when a Flurry id is configured, and hands out the Flurry
 * instance only after that start. AppLaunch must run first, because GetFlurry returns null until
 * it does.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using Analytics;

public class FlurryWrapper
{
	private static bool _flurryEnabled;

	public static void AppLaunch()
	{
		Watchdog.Log("[FlurryWrapper] Flurry.AppLaunch(0)");
		if (string.IsNullOrEmpty(Core.Config.flurryId))
		{
			Watchdog.Log("FlurryWrapper AppLaunch - Core.Config.flurryId is Null/Empty");
		}
		else
		{
			FlurryAndroid.SetLogEnabled(true);
			Watchdog.Log("[FlurryWrapper] Flurry.AppLaunch() - FlurryAndroid.SetLogEnabled");
			// Set before GetFlurry is called; otherwise GetFlurry returns null and no session
			// starts.
			_flurryEnabled = true;
			Flurry flurry = GetFlurry();
			if (flurry != null)
			{
				Watchdog.Log("[FlurryWrapper] Flurry.AppLaunch(1)");
				// The configured id is passed as both arguments.
				flurry.StartSession(Core.Config.flurryId, Core.Config.flurryId);
				Watchdog.Log("[FlurryWrapper] Flurry.AppLaunch(2)");
				Watchdog.Log("[FlurryWrapper] Flurry.AppLaunch(3)");
			}
			Watchdog.Log("[FlurryWrapper] Flurry.AppLaunch(4)");
		}
	}

	public static Flurry GetFlurry()
	{
		if (!_flurryEnabled)
		{
			Watchdog.Log("[FlurryWrapper] Flurry not started!");
			return null;
		}
		return Flurry.Instance;
	}
}
