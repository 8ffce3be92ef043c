// Stand-in for the Tp2Sdk plug-in (the anti-cheat SDK's native library): only its start call.
// There is no native SDK on this host; the stand-in records that it was started.
using UnityEngine;

public static class Tp2Sdk
{
	public static bool initialized { get; private set; }

	public static int Tp2SdkInitEx(int gameId, string appKey)
	{
		initialized = true;
		Debug.Log("[Tp2Sdk] init, game " + gameId);
		return 0;
	}
}
