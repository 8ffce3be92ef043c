// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): Init and ActivateApp. No Facebook
// service is reached; Init reports the SDK ready at once.
using System;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static void Init(Action onInitComplete)
		{
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp()
		{
			Debug.Log("[Facebook] app activated");
		}
	}
}
