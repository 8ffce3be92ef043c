/*
 * Stores how one chat message type may be shared: a flag set of enabled channels, whether Facebook
 * posting is automatic, and whether guild chat allows filtering. Callers query it per channel for
 * filtering and for whether to show a sharing dialog.
 */
using UnityEngine;

public class SocialSharingProperty
{
	private ChatManager.MessageType _messageType;
	private SocialSharingController.Channel _channels;
	private bool _autoPostToFB;
	private bool _canFilterInChatRoom;

	/// <summary>
	/// Each true flag ORs one channel bit in, so fbFeed plus guildChat gives Facebook_Feed |
	/// Guild_Chat.
	/// </summary>
	public SocialSharingProperty(ChatManager.MessageType type, bool fbOpenGraph, bool fbFeed, bool guildChat, bool autoPost, bool canFilter)
	{
		_messageType = type;
		_channels = SocialSharingController.Channel.None;
		_channels |= fbOpenGraph ? SocialSharingController.Channel.Facebook_Open_Graph : SocialSharingController.Channel.None;
		_channels |= fbFeed ? SocialSharingController.Channel.Facebook_Feed : SocialSharingController.Channel.None;
		_channels |= guildChat ? SocialSharingController.Channel.Guild_Chat : SocialSharingController.Channel.None;
		_autoPostToFB = autoPost;
		_canFilterInChatRoom = canFilter;
	}

	public ChatManager.MessageType messageType
	{
		get
		{
			return _messageType;
		}
		set
		{
			_messageType = value;
		}
	}

	public SocialSharingController.Channel channels
    {
		get
		{
			return _channels;
		}
		set
		{
			_channels = value;
		}
	}

	public bool autoPostToFB
	{
		get
		{
			return _autoPostToFB;
		}
		set
		{
			_autoPostToFB = value;
		}
	}

	public bool CanFilterInChannel(SocialSharingController.Channel channel)
	{
		// A channel not enabled here can be filtered; an enabled one can be filtered only if it is
		// exactly Guild_Chat and canFilter was set.
		if ((channel & _channels) == 0)
		{
			return true;
		}
		else if(channel == SocialSharingController.Channel.Guild_Chat)
		{
			return _canFilterInChatRoom;
		}

		return false;
	}

	public bool ShouldShowDialog()
    {
		// Feed sharing needs the dialog; Open Graph needs it only when not auto-posted.
		if((_channels & SocialSharingController.Channel.Facebook_Feed) > 0)
        {
			return true;
        }

		if((_channels & SocialSharingController.Channel.Facebook_Open_Graph) > 0 && !_autoPostToFB)
		{
			return true;
		}

		return false;
	}
}
