// Stand-in for the OneSignal SDK for Unity (push notifications): the init builder, the
// notification handlers, the state observers and the subscription state. No OneSignal server is
// reached; the device is subscribed once init ends, and the host delivers notifications with
// Receive / Open.
using System;
using System.Collections.Generic;

namespace OneSignalPush
{
	public class OSNotificationPayload
	{
		public string body = string.Empty;
		public Dictionary<string, object> additionalData;
	}

	public class OSNotification
	{
		public enum DisplayType { Notification }
		public DisplayType displayType = DisplayType.Notification;
		public OSNotificationPayload payload = new OSNotificationPayload();
	}

	public class OSNotificationAction
	{
		public string actionID;
	}

	public class OSNotificationOpenedResult
	{
		public OSNotification notification = new OSNotification();
		public OSNotificationAction action = new OSNotificationAction();
	}

	public class OSPermissionState { public int status; }
	public class OSPermissionStateChanges { public OSPermissionState from, to; }
	public class OSSubscriptionState { public bool subscribed; public string userId; }
	public class OSSubscriptionStateChanges { public OSSubscriptionState from, to; }
	public class OSEmailSubscriptionState { public string emailUserId, emailAddress; }
	public class OSEmailSubscriptionStateChanges { public OSEmailSubscriptionState from, to; }

	public class OSPermissionSubscriptionState
	{
		public OSSubscriptionState subscriptionStatus;
	}

	public class OneSignal
	{
		public enum OSInFocusDisplayOption { InAppAlert, Notification }
		public delegate void NotificationReceived(OSNotification notification);
		public delegate void NotificationOpened(OSNotificationOpenedResult result);
		public delegate void PermissionObservable(OSPermissionStateChanges stateChanges);
		public delegate void SubscriptionObservable(OSSubscriptionStateChanges stateChanges);
		public delegate void EmailSubscriptionObservable(OSEmailSubscriptionStateChanges stateChanges);

		public class Builder
		{
			internal NotificationReceived received;
			internal NotificationOpened opened;
			public Builder HandleNotificationReceived(NotificationReceived handler) { received = handler; return this; }
			public Builder HandleNotificationOpened(NotificationOpened handler) { opened = handler; return this; }
			public void EndInit()
			{
				builder = this;
				if (subscription.userId == null) subscription = new OSSubscriptionState { subscribed = true, userId = Guid.NewGuid().ToString() };
			}
		}

		static Builder builder;
		static OSSubscriptionState subscription = new OSSubscriptionState();
		public static OSInFocusDisplayOption inFocusDisplayType = OSInFocusDisplayOption.InAppAlert;
		/// <summary>
		/// None of the three observer events is ever raised in this stub, not even when EndInit
		/// subscribes the device, whereas OneSignal calls them when those states change.
		/// </summary>
		public static event PermissionObservable permissionObserver;
		public static event SubscriptionObservable subscriptionObserver;
		public static event EmailSubscriptionObservable emailSubscriptionObserver;

		/// <summary>
		/// The app id is ignored here, while OneSignal uses it to register the device with that
		/// app.
		/// </summary>
		public static Builder StartInit(string appId) { return new Builder(); }

		public static OSPermissionSubscriptionState GetPermissionSubscriptionState()
		{
			return new OSPermissionSubscriptionState { subscriptionStatus = subscription };
		}

		/// <summary>The host delivers a notification while the app runs.</summary>
		public static void Receive(OSNotification notification) { if (builder != null && builder.received != null) builder.received(notification); }
		/// <summary>The host opens a notification as the user's tap would.</summary>
		public static void Open(OSNotificationOpenedResult result) { if (builder != null && builder.opened != null) builder.opened(result); }
	}
}
