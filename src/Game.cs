using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's state and its server calls, shared by every part of the client.
/// </summary>
public class Game
{
	/// <summary>
	/// The session's shared state; Login puts the logged-in user in it.
	/// </summary>
	public static RuntimeData runtimeData = new RuntimeData();

	/// <summary>
	/// The server's config from GetConfig; its defaults until that reply comes.
	/// </summary>
	public static GameJSON.Config serverConfig = new GameJSON.Config();

	/// <summary>
	/// True once this device has a registered user, whose uid is kept in GAME_LOCAL_USER.
	/// </summary>
	public static bool localUserExists
	{
		get { return PlayerPrefs.GetInt("GAME_LOCAL_USER", 0) > 0; }
	}

	/// <summary>
	/// Gets the server's config into serverConfig (fields the reply omits keep their defaults), then
	/// runs the callback.
	/// </summary>
	public static void GetConfig(Action callback)
	{
		_Send("config", "GET", null, delegate(string reply) {
			serverConfig = LitJson.JsonMapper.ToObject<GameJSON.Config>(reply);
		}, callback);
	}

	/// <summary>
	/// Makes a new user on the server and keeps its uid as the local user, then runs the callback.
	/// Login loads the user afterwards.
	/// </summary>
	public static void Register(Action callback)
	{
		_Send("user/register", "POST", null, delegate(string reply) {
			PlayerPrefs.SetInt("GAME_LOCAL_USER", LitJson.JsonMapper.ToObject<GameJSON.Register>(reply).data.uid);
			PlayerPrefs.Save();
		}, callback);
	}

	/// <summary>
	/// Logs the local user in: the reply's user goes to runtimeData.user, its session and level/exp
	/// to the player prefs that HTTPRequest signs later requests with. A reply without a user (an
	/// unknown uid) forgets the local user, so the start registers a new one. Then runs the callback.
	/// </summary>
	public static void Login(Action callback)
	{
		var getParam = new System.Collections.Generic.Dictionary<string, object> { { "uid", PlayerPrefs.GetInt("GAME_LOCAL_USER", 0) } };
		_Send("user/login", "GET", getParam, delegate(string reply) {
			GameJSON.Login.Data data = LitJson.JsonMapper.ToObject<GameJSON.Login>(reply).data;
			if (data.user == null)
			{
				Watchdog.LogError("[Game] Login: " + data.error_message);
				PlayerPrefs.DeleteKey("GAME_LOCAL_USER");
				PlayerPrefs.DeleteKey("GAME_SESSION");
				PlayerPrefs.DeleteKey("GAME_USER_JSON");
			}
			else
			{
				runtimeData.user = data.user;
				PlayerPrefs.SetString("GAME_SESSION", data.session);
				PlayerPrefs.SetString("GAME_USER_JSON", "level=" + data.user.level + ";exp=" + data.user.exp);
			}
			PlayerPrefs.Save();
		}, callback);
	}

	/// <summary>
	/// Sends one request to the game server through HTTPRequest, stamped with the time. A reply goes
	/// to onReply; a failed request (no server, timeout) is logged. Either way the callback runs
	/// next, so the start goes on; a given onFail runs instead of it on a failure.
	/// </summary>
	static void _Send(string path, string method, System.Collections.Generic.Dictionary<string, object> getParam, Action<string> onReply, Action callback, Action<URLRequest> onFail = null)
	{
		if (getParam == null) getParam = new System.Collections.Generic.Dictionary<string, object>();
		getParam["timestamp"] = Watchdog.GetTimeStamp();
		URLRequest request = new URLRequest(global::Config.serverURL, path, getParam, method == "POST" ? new System.Collections.Generic.Dictionary<string, object>() : null,
			delegate(URLRequest done) {
				onReply(done.RespondText);
				if (callback != null) callback();
			},
			delegate(URLRequest failed) {
				Watchdog.LogError("[Game] " + path + " failed: " + failed.RespondCode + " " + failed.error);
				if (onFail != null) onFail(failed);
				else if (callback != null) callback();
			});
		HTTPRequest.Send(request, method);
	}

	/// <summary>
	/// The player's settings on this device.
	/// </summary>
	public class Config
	{
		/// <summary>High performance runs the game at 60 frames a second instead of 30.</summary>
		public static bool gamePerformance
		{
			get { return PlayerPrefs.GetInt("GAME_PERFORMANCE", 0) == 1; }
			set
			{
				PlayerPrefs.SetInt("GAME_PERFORMANCE", value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}
	}

	/// <summary>The game's static data.</summary>
	public static Database database = new Database();

	/// <summary>True when an interrupted match waits to be restored (GAME_RESTORE_ON_RESUME).</summary>
	public static bool restoreOnResume = false;

	/// <summary>True when the floor of an interrupted match is ready to be played again.</summary>
	public static bool floorDataReady = false;

	/// <summary>The inventory's filter, as the player left it.</summary>
	public static int filterSetting = 0;

	/// <summary>The helper chosen for the next stage instead of the server's, and whether it is fixed.</summary>
	public static object overrideHelper;
	public static bool overrideHelperFixed;

	/// <summary>True while the game waits for the server.</summary>
	public static bool networkWaiting = false;

	/// <summary>True until the first start has run its first-install actions (GAME_INSTALLED).</summary>
	public static bool isFirstInstall
	{
		get { return !PlayerPrefs.HasKey("GAME_INSTALLED"); }
		set
		{
			if (value)
			{
				PlayerPrefs.DeleteKey("GAME_INSTALLED");
			}
			else
			{
				PlayerPrefs.SetInt("GAME_INSTALLED", 1);
			}
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Sets the game's state up afresh for a start: new static data, and the restore flag as saved.
	/// </summary>
	public static void Rebuild()
	{
		database = new Database();
		restoreOnResume = IMPlayerPrefManager.GetInt("GAME_RESTORE_ON_RESUME", 0) == 1;
		floorDataReady = false;
	}

	public static void RestoreFilterSetting()
	{
		filterSetting = PlayerPrefs.GetInt("GAME_FILTER_SETTING", 0);
	}

	public static void SetOverrideHelper(object helper, bool isFixed, bool reset)
	{
		overrideHelper = helper;
		overrideHelperFixed = isFixed;
	}

	public static void RunAction(Action action)
	{
		if (action != null)
		{
			action();
		}
	}

	/// <summary>The menus show the player's new info.</summary>
	public static void UserInfoUpdated()
	{
		MenuLayer.GetInstance().ReloadUserInfo();
	}

	public static void NetworkWaiting()
	{
		networkWaiting = true;
	}

	public static void NetworkCompleted()
	{
		networkWaiting = false;
	}

	public static void RegisterForRemoteNotifcation()
	{
		NativePlugins.RegisterForRemoteNotification();
	}

	/// <summary>
	/// A push that came while the game runs: its text is shown in a dialog.
	/// </summary>
	public static void ReceivedRemoteNotification(NotificationMessage message)
	{
		Watchdog.Log("[Game] remote notification " + message.type + ": " + message.messageBody);
		DialogBuilder db = new DialogBuilder();
		db.SetMessage(message.messageBody);
		db.AddButton(Locale.t("LABEL_OK"), null);
		db.Show();
	}

	/// <summary>
	/// Opens the view a notification's deep link names, by its ViewIndex name or number.
	/// </summary>
	public static void HandleOneSignalDeeplink(string key, string value)
	{
		ViewIndex index;
		if (Enum.TryParse(value, out index) && index == ViewIndex.SINGLE_PLAYER_PVE_REWARD_LIST)
		{
			// The reward list shows the rewards fetched before it opens, as its own refresh does.
			GetSinglePlayerPVERewardList(delegate() {
				ViewController.SwitchView(index, null, null);
			}, delegate() {
				new DialogBuilder(Locale.t("DIALOG_490")).Show();
			}, delegate() {
				PresetDialog.Create.Network_Failed(null, null).Show();
			});
		}
		else if (Enum.TryParse(value, out index))
		{
			ViewController.SwitchView(index, null, null);
		}
		else
		{
			Watchdog.LogWarning("[Game] deeplink " + key + ": no view " + value);
		}
	}

	/// <summary>
	/// Signs the player in to the platform's game service (Game Center) when not yet signed in,
	/// then runs onSuccess; a refused sign-in says so unless silent.
	/// </summary>
	public static void GameCenter_Auth(Action onSuccess, bool silent)
	{
		if (Social.localUser.authenticated)
		{
			onSuccess();
			return;
		}
		Social.localUser.Authenticate(delegate(bool success) {
			if (success) onSuccess();
			else if (!silent) new DialogBuilder(Locale.t("DIALOG_GAMECENTER_FAILED")).Show();
		});
	}

	/// <summary>
	/// Asks the server to send a friend request to uid; a refusal hands its error code on.
	/// </summary>
	public static void SendFriendRequest(int uid, Action onSuccess, Action<int> onFail)
	{
		var getParam = _UserParam();
		getParam["target"] = uid;
		_Send("friend/request", "POST", getParam, delegate(string reply) {
			onSuccess();
		}, null, delegate(URLRequest failed) { onFail(failed.RespondCode); });
	}

	/// <summary>
	/// Gets the players the user has mail with into runtimeData.mailContacts, then hands them on;
	/// onFail runs when the request fails.
	/// </summary>
	public static void GetMailContactList(Action<List<Helper>> onSuccess, Action onFail)
	{
		_Send("mail/contacts", "GET", _UserParam(), delegate(string reply) {
			runtimeData.mailContacts = LitJson.JsonMapper.ToObject<GameJSON.MailContactList>(reply).data.contacts;
			onSuccess(runtimeData.mailContacts);
		}, null, delegate(URLRequest failed) { onFail(); });
	}

	/// <summary>
	/// A copy of the contacts in the sort's order: attribute ascending; HP, attack and recovery of
	/// their card highest first; last online most recent first; friends or guild members first, each
	/// group most recently online first. Equal ones keep their order; reverse turns the result round.
	/// </summary>
	public static List<Helper> SortMailContacts(List<Helper> contacts, SortType sortType, bool reverse)
	{
		IEnumerable<Helper> sorted;
		switch (sortType)
		{
			case SortType.ATTRIBUTE: sorted = contacts.OrderBy(h => h.helperCard.attribute); break;
			case SortType.HP: sorted = contacts.OrderByDescending(h => h.helperCard.hp); break;
			case SortType.ATTACK: sorted = contacts.OrderByDescending(h => h.helperCard.attack); break;
			case SortType.RECOVER: sorted = contacts.OrderByDescending(h => h.helperCard.recover); break;
			case SortType.MAILBOX_FRIENDS_FIRST: sorted = contacts.OrderByDescending(h => h.isFriend).ThenByDescending(h => h.lastLogin); break;
			case SortType.MAILBOX_GUILD_MEMBERS_FIRST: sorted = contacts.OrderByDescending(h => h.isGuildMember).ThenByDescending(h => h.lastLogin); break;
			default: sorted = contacts.OrderByDescending(h => h.lastLogin); break;
		}
		List<Helper> result = sorted.ToList();
		if (reverse) result.Reverse();
		return result;
	}

	/// <summary>
	/// The contacts the list's card filter lets through; no filter is set in this code, so all.
	/// </summary>
	public static List<Helper> GetFilteredMailContacts(List<Helper> contacts)
	{
		return new List<Helper>(contacts);
	}

	/// <summary>
	/// The mails between the user and the contacts.
	/// </summary>
	public class MailSystem
	{
		/// <summary>
		/// Gets the conversation's mails into it, then hands it on.
		/// </summary>
		public static void GetMails(Conversation conversation, Action<Conversation> onSuccess)
		{
			var getParam = _UserParam();
			getParam["conversationId"] = conversation.conversationId;
			_Send("mail/get", "GET", getParam, delegate(string reply) {
				conversation.mails = LitJson.JsonMapper.ToObject<GameJSON.MailList>(reply).data.mails;
				onSuccess(conversation);
			}, null);
		}
	}

	/// <summary>
	/// Gets the single-player PVE event's reward list and the user's event score into
	/// SinglePlayerPVEController. A reply with an error (the event is over) runs onClosed; a failed
	/// request runs onFail.
	/// </summary>
	public static void GetSinglePlayerPVERewardList(Action onSuccess, Action onClosed, Action onFail)
	{
		_Send("pve/reward/list", "GET", _UserParam(), delegate(string reply) {
			GameJSON.SinglePlayerPVERewardList list = LitJson.JsonMapper.ToObject<GameJSON.SinglePlayerPVERewardList>(reply);
			if (!string.IsNullOrEmpty(list.data.error_message))
			{
				onClosed();
				return;
			}
			SinglePlayerPVEController.getInstance().SetRewardList(list);
			onSuccess();
		}, null, delegate(URLRequest failed) { onFail(); });
	}

	/// <summary>
	/// Gets the merchant's merchandise again; the one merchant in this code is the PVE event's.
	/// </summary>
	public static void GetMerchandiseList(Action onSuccess, Action onFail)
	{
		GetSinglePlayerPVERewardList(onSuccess, onFail, onFail);
	}

	/// <summary>
	/// Buys amount of the reward with the event score. A reply with an error (the event is over,
	/// the reward is gone or the score is short) runs onExpired; a failed request runs onFail.
	/// </summary>
	public static void PurchaseSinglePlayerPVEReward(SinglePlayerPVERewardItem reward, Action onSuccess, Action onExpired, Action onFail, int amount)
	{
		var getParam = _UserParam();
		getParam["merchandiseId"] = reward.merchandiseID;
		getParam["amount"] = amount;
		_Send("pve/reward/purchase", "POST", getParam, delegate(string reply) {
			if (!string.IsNullOrEmpty(LitJson.JsonMapper.ToObject<GameJSON.SinglePlayerPVERewardList>(reply).data.error_message)) onExpired();
			else onSuccess();
		}, null, delegate(URLRequest failed) { if (onFail != null) onFail(); });
	}

	static System.Collections.Generic.Dictionary<string, object> _UserParam()
	{
		return new System.Collections.Generic.Dictionary<string, object> { { "uid", PlayerPrefs.GetInt("GAME_LOCAL_USER", 0) } };
	}
}
