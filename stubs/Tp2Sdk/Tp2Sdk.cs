// Stand-in for the Tp2Sdk plug-in (the anti-cheat SDK's native library): only its start call.
// There is no native SDK on this host; the stand-in logs the call.
using UnityEngine;

public static class Tp2Sdk
{
	public static int Tp2SdkInitEx(int gameId, string appKey)
	{
		Debug.Log("[Tp2Sdk] init, game " + gameId);
		return 0;
	}
}
