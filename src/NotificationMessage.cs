/*
 * Builds a notification from an NMessage by copying its alert text and mapping its alert type
 * code.
 */
using System;
using static AndroidNoticaitonListener;

public class NotificationMessage
{
	public enum Type
	{
		NONE,
		MAIL
	}

	public NotificationMessage.Type type;

	public string messageBody = string.Empty;

	public NotificationMessage(NMessage nMessage)
	{
		this.messageBody = nMessage.alert;
		int alertType = 0;
		// Unparsable or missing text leaves 0, so only "1" gives MAIL and "2" or "x" gives NONE.
		int.TryParse(nMessage.alertType, out alertType);
		if (alertType == 1)
		{
			this.type = NotificationMessage.Type.MAIL;
		}
		else
		{
			this.type = NotificationMessage.Type.NONE;
		}
	}
}
