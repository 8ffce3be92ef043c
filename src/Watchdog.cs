using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's log and clock: log lines with a level, the server-style timestamp (seconds since
/// 1970, UTC) and named timers that read the seconds since they were set.
/// </summary>
public class Watchdog
{
	private static Dictionary<string, DateTime> _timers = new Dictionary<string, DateTime>();

	public static void Log(string message)
	{
		Debug.Log(message);
	}

	public static void LogWarning(string message)
	{
		Debug.LogWarning(message);
	}

	public static void LogError(string message)
	{
		Debug.LogError(message);
	}

	public static int GetTimeStamp()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public static void SetTimer(string name)
	{
		_timers[name] = DateTime.UtcNow;
	}

	/// <summary>
	/// Seconds since SetTimer(name), logged; 0 for a timer never set. With remove the timer is
	/// forgotten.
	/// </summary>
	public static float ReadTimer(string name, bool remove = false)
	{
		DateTime start;
		if (!_timers.TryGetValue(name, out start)) return 0f;
		float seconds = (float)(DateTime.UtcNow - start).TotalSeconds;
		if (remove) _timers.Remove(name);
		Log(string.Format("[Watchdog] {0}: {1:0.000}s", name, seconds));
		return seconds;
	}
}
