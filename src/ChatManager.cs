using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild chat. The chat server is not in this build: a sent message goes to the channel's log
/// here.
/// </summary>
public class ChatManager
{
	public enum MessageType
	{
		NORMAL
	}

	/// <summary>The messages sent to the channel, oldest first.</summary>
	public static readonly List<string> messages = new List<string>();

	public static void SendIrcMessage(MessageType type, string message, string target)
	{
		messages.Add(message);
		Debug.Log("[Chat] " + type + (string.IsNullOrEmpty(target) ? string.Empty : " to " + target) + ": " + message);
	}
}
