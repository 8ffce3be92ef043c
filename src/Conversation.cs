using System.Collections.Generic;

/// <summary>The mails between the player and one contact.</summary>
public class Conversation
{
	public int conversationId;
	public string name = string.Empty;
	public List<string> mails = new List<string>();
}
