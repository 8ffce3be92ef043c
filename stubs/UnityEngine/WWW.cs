// Stand-in for the Unity engine's WWW: URL escaping.
using System;

namespace UnityEngine
{
	public class WWW
	{
		/// <summary>Form-style escaping: a space becomes '+', other reserved characters %XX.</summary>
		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}
	}
}
