/*
 * Notification types: a 32-bit union, the notification ids and the observer interface that
 * receives them.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace OBDEZA
{
	#region Struct

	/// <summary>
	/// All three fields share offset 0, so writing one lets the same four bytes be read as
	/// unsigned, signed or float.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct MByte4
	{
		[FieldOffset(0)]
		public UInt32 uv;
		[FieldOffset(0)]
		public Int32 iv;
		[FieldOffset(0)]
		public float fv;
	}

	#endregion

	
	public enum MNotificationIndex
	{
		GamePlay_EnterGame,
		GamePlay_ExitGame,
		/// <summary>
		/// As the last member, COUNT equals 2, the number of notifications before it.
		/// </summary>
		COUNT
	}

	public interface IMNotificationObserver
	{
		void HandleNotification(MNotificationIndex notificationID, System.Object sender = null, System.Object userInfo = null);
	}

}
