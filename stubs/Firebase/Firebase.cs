// Stand-in for the Firebase SDK for Unity (Firebase.FirebaseApp and Firebase.Messaging): the
// dependency check and the messaging events. No Google Play services or Firebase server is
// reached, so no message or token ever arrives.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	public static class FirebaseApp
	{
		/// <summary>The host has what Firebase needs.</summary>
		public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
		public static Task<DependencyStatus> FixDependenciesAsync() { return Task.FromResult(CheckDependencies()); }
	}
}

namespace Firebase.Messaging
{
	public class FirebaseNotification
	{
		public string Title, Body;
	}

	public class FirebaseMessage
	{
		public string From = string.Empty;
		public FirebaseNotification Notification;
		public IDictionary<string, string> Data = new Dictionary<string, string>();
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; private set; }
		public MessageReceivedEventArgs(FirebaseMessage message) { Message = message; }
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; private set; }
	}

	public static class FirebaseMessaging
	{
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

		public static void Subscribe(string topic) { }

		/// <summary>The host delivers a message as the device would.</summary>
		public static void Receive(FirebaseMessage message) { if (MessageReceived != null) MessageReceived(null, new MessageReceivedEventArgs(message)); }
	}
}
