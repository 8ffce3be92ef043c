/*
 * Turns a push payload's JSON into an NMessage, wraps it as a NotificationMessage and hands it to
 * Game, but ignores it while gameplay is running.
 */
using UnityEngine;
using JsonFx.Json;

public class AndroidNoticaitonListener : MonoBehaviour {

	public void OnPushReceived(string jsonString)
	{
		// Does Nothing if Game play is in progress
		if(Game.runtimeData.inGamePlay == true) return;

		Watchdog.Log("OnPushReceived >>> " + jsonString);
		NMessage nMessage = JsonReader.Deserialize<NMessage>(jsonString);
		NotificationMessage message = new NotificationMessage(nMessage);
		Game.ReceivedRemoteNotification(message);
	}

	public class NMessage
	{
		/// <summary>
		/// Each field starts as an empty string, not null.
		/// </summary>
		public string alert = string.Empty;
		public string alertId = string.Empty;
		public string alertType = string.Empty;
		public string from = string.Empty;
		public string collapse_key = string.Empty;   
	}
    
}
