// Stand-in for the Unity engine's SystemInfo and HideFlags, as the game's network code calls them.
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		/// <summary>The same id on each start on this machine, from its name and user.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return new Guid(hash).ToString();
			}
		}
	}

	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, NotEditable = 8 }
}
