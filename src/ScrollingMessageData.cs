/*
 * Holds one scrolling message with its start and end times, view index, url and a read flag. The
 * constructor splits the text on newline characters so GetNextLine can cycle through its lines,
 * and ToHash derives an MD5 key from the text and both times.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollingMessageData
{
	private string _messageContent;
	private int _startTimestamp;
	private int _endTimestamp;
	private bool _isRead;
	private int _viewIndex;
	private string _url;
	private List<string> _messages;
	private int currIndex;

	public ScrollingMessageData(string message, int startTime, int endTime, int viewIndex, string url)
	{
		this._messageContent = message;
		this._startTimestamp = startTime;
		this._endTimestamp = endTime;
		this._isRead = false;
		this._viewIndex = viewIndex;
		this._url = url;
		this._messages = new List<string>(message.Split('\n'));
	}

	public string message
	{
		get
		{
			return this._messageContent;
		}
	}

	public int startTime
	{
		get
		{
			return this._startTimestamp;
		}
	}

	public int endTime
	{
		get
		{
			return this._endTimestamp;
		}
	}

	public bool isRead
	{
		get
		{
			return this._isRead;
		}
		set
		{
			this._isRead = value;
		}
	}

	public int viewIndex
	{
		get
		{
			return this._viewIndex;
		}
	}

	public string url
	{
		get
		{
			return this._url;
		}
	}
		
	public string GetNextLine() {
		// The index starts at 0 and is advanced before reading, so three lines return indexes 1,
		// 2, 0, 1 and so on, and a single line is always returned.
		this.currIndex = (this.currIndex + 1) % this._messages.Count;
		return this._messages[currIndex];
	}

	public string ToHash()
	{
		// The two integers are appended as text, so "hi" with times 5 and 10 is hashed as "hi510".
		return Crypto.MD5(message + startTime + endTime);
	}
}
