/*
 * Builds the game's one-button notice dialogs. Each factory passes the localized text of a message
 * key and the caller's callback to _Message, which sets the message and adds an OK button that
 * runs that callback. The builder is returned without being shown, so the caller must show it.
 */
using System;

/// <summary>The dialogs the game shows in more than one place, each with one OK button.</summary>
public class PresetDialog
{
	public class Create
	{
		public static DialogBuilder Social_Friends_Full(Action onComplete)
		{
			return _Message(Locale.t("DIALOG_SOCIAL_FRIENDS_FULL"), onComplete);
		}

		public static DialogBuilder Social_Target_Friends_Full(Action onComplete)
		{
			return _Message(Locale.t("DIALOG_SOCIAL_TARGET_FRIENDS_FULL"), onComplete);
		}

		public static DialogBuilder Social_Send_Friend_Request_Complete(Action onComplete)
		{
			return _Message(Locale.t("DIALOG_SOCIAL_FRIEND_REQUEST_SENT"), onComplete);
		}

		public static DialogBuilder Social_Friend_Request_Target_List_Full(Action onComplete)
		{
			return _Message(Locale.t("DIALOG_SOCIAL_TARGET_REQUESTS_FULL"), onComplete);
		}

		public static DialogBuilder Network_Failed(Action onComplete, Action onRetry)
		{
			DialogBuilder builder = _Message(Locale.t("DIALOG_NETWORK_FAILED"), onComplete);
			// A null onRetry leaves OK as the only button; otherwise the retry button is added
			// after OK, so it follows OK in the builder's order.
			if (onRetry != null)
			{
				builder.AddButton(Locale.t("LABEL_RETRY"), onRetry, false, true, 500f, false, 0, false, false, string.Empty);
			}
			return builder;
		}

		private static DialogBuilder _Message(string message, Action onComplete)
		{
			DialogBuilder builder = new DialogBuilder();
			builder.SetMessage(message, 0f, 0f);
			builder.AddButton(Locale.t("LABEL_OK"), onComplete, false, true, 500f, false, 0, false, false, string.Empty);
			return builder;
		}
	}
}
