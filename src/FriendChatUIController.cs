using System;
using UnityEngine;

/// <summary>The chat window of one conversation: the contact's name and the mails, one line each.</summary>
public class FriendChatUIController : MonoBehaviour
{
	private static FriendChatUIController _instance;

	public Conversation conversation;
	public TextMesh title_TM;
	public TextMesh mails_TM;

	public static FriendChatUIController GetInstance(Conversation conversation, Action<Conversation> onClose)
	{
		if (_instance == null)
		{
			_instance = new GameObject("FriendChat").AddComponent<FriendChatUIController>();
			_instance.title_TM = _instance.gameObject.AddComponent<TextMesh>();
			GameObject mails = new GameObject("Mails");
			mails.transform.parent = _instance.transform;
			_instance.mails_TM = mails.AddComponent<TextMesh>();
		}
		// The window belongs to the screen it opens over and leaves with it.
		_instance.transform.parent = ViewController.currentView != null ? ViewController.currentView.transform : null;
		_instance.conversation = conversation;
		_instance.title_TM.text = conversation.name;
		_instance.mails_TM.text = string.Join("\n", conversation.mails);
		return _instance;
	}
}
