/*
 * Feeds push payloads to the notification handlers the way the device does, and checks what they
 * store, show or switch to.
 */
using System.Collections.Generic;
using OneSignalPush;
using UnityEngine;
using Xunit;

/// <summary>Push messages as the device delivers them: by SendMessage from the OS plug-in, and through OneSignal.</summary>
public class HandlerTests : EngineTest
{
	/// <summary>
	/// Runtime data and the shown dialog are static, so each test starts from fresh ones.
	/// </summary>
	public HandlerTests()
	{
		Game.runtimeData = new RuntimeData();
		DialogBuilder.current = null;
	}

	[Fact]
	public void AndroidNotificationManager_KeepsTheRegistrationIdSentByThePlugin()
	{
		GameObject go = new GameObject("AndroidNotificationManager");
		go.AddComponent<AndroidNotificationManager>();
		go.SendMessage("OnRegistered", "reg-42");
		// An error that arrives after registration leaves the stored id as it was.
		go.SendMessage("OnError", "SERVICE_NOT_AVAILABLE");
		Assert.Equal("reg-42", AndroidNotificationManager.registerationId);
	}

	[Fact]
	public void MailPush_BecomesAMailNotification_AndIsShown()
	{
		GameObject go = new GameObject("AndroidNoticaitonListener");
		go.AddComponent<AndroidNoticaitonListener>();
		string json = "{\"alert\":\"You have mail\",\"alertId\":\"7\",\"alertType\":\"1\",\"from\":\"srv\"}";
		go.SendMessage("OnPushReceived", json);
		// The alert text is shown at once as the current dialog; alertType "1" maps to MAIL, and
		// an unknown type such as "x" maps to NONE.
		Assert.Equal("You have mail", DialogBuilder.current.message);
		Assert.Equal(NotificationMessage.Type.MAIL, new NotificationMessage(JsonFx.Json.JsonReader.Deserialize<AndroidNoticaitonListener.NMessage>(json)).type);
		Assert.Equal(NotificationMessage.Type.NONE, new NotificationMessage(new AndroidNoticaitonListener.NMessage { alertType = "x" }).type);
	}

	[Fact]
	public void PushDuringAMatch_IsDropped()
	{
		// While this flag is set, the listener drops the push and no dialog is built.
		Game.runtimeData.inGamePlay = true;
		new GameObject("listener").AddComponent<AndroidNoticaitonListener>().OnPushReceived("{\"alert\":\"hi\",\"alertType\":\"1\"}");
		Assert.Null(DialogBuilder.current);
	}

	[Fact]
	public void OpenedNotification_WithTheDeeplinkKey_SwitchesToTheNamedView()
	{
		BootLoader.OneSignalSetUp();
		OSNotificationOpenedResult opened = new OSNotificationOpenedResult();
		// Only the key "line_" plus the deeplink tag selects the view. Its value names the
		// ViewIndex and is kept in BootLoader, and the "other" entry is ignored.
		opened.notification.payload.additionalData = new Dictionary<string, object> { { "line_" + Core.Config.LINE_DEEPLINK_VIEWINDEX_TAG, "GUILD_CHAT" }, { "other", 3 } };
		OneSignal.Open(opened);
		Assert.Equal(ViewIndex.GUILD_CHAT, ViewController.currentViewIndex);
		Assert.Equal("GUILD_CHAT", BootLoader.oneSignalValueString);
	}

	[Fact]
	public void OpenedNotification_WithoutAdditionalData_OnlyLogs()
	{
		BootLoader.OneSignalSetUp();
		// These are known starting values, so finding them unchanged shows that the open and the
		// receive only logged.
		ViewController.currentViewIndex = ViewIndex.LANDING_START;
		BootLoader.oneSignalKeyString = string.Empty;
		OSNotificationOpenedResult opened = new OSNotificationOpenedResult();
		opened.notification.payload.body = "news";
		OneSignal.Open(opened);
		OneSignal.Receive(opened.notification);
		Assert.Equal(ViewIndex.LANDING_START, ViewController.currentViewIndex);
		Assert.Equal(string.Empty, BootLoader.oneSignalKeyString);
	}
}
