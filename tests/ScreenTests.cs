/*
 * Exercises the game's menu screens end to end: each test switches to a view, finds its buttons
 * and rows among the view's child components, taps them, and checks texts, the current view index
 * and the open dialog. Screens that fetch data are pointed at a local GameServer.Server through
 * the GAME_SERVER_URL environment variable, and engine frames are then pumped with RunUntil until
 * the fetch lands. Dialog checks read the static DialogBuilder.current, so a test clears it before
 * an action whose dialog, or lack of one, it asserts. Static state shared between tests is reset
 * in the constructor and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The screens, each opened with ViewController.SwitchView as the game does.</summary>
public class ScreenTests : EngineTest
{
	/// <summary>
	/// Stays null unless a test calls UseServer, which is why Dispose checks it before disposing.
	/// </summary>
	GameServer.Server server;

	/// <summary>
	/// xUnit builds a fresh instance for every test, so this resets the static game state that the
	/// previous test may have left behind.
	/// </summary>
	public ScreenTests()
	{
		Core.expansionLoaded = true;
		DialogBuilder.current = null;
		ChatManager.messages.Clear();
	}

	public override void Dispose()
	{
		if (server != null) server.Dispose();
		// Clears the variable so a later test without UseServer does not reach a server that is
		// already disposed.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
		base.Dispose();
	}

	/// <summary>Points the game at a server: a started stand-in, or (running false) a closed port.</summary>
	void UseServer(bool running = true)
	{
		// Binding to port 0 lets the operating system pick a free port. The listener is stopped
		// again so the server can take that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = new GameServer.Server(port);
		// With running false the server is built but never started, so its URL points at a port
		// nobody listens on and every fetch fails.
		if (running) server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.baseURL);
	}

	static void RunUntil(Func<bool> done)
	{
		// Tries at most 500 times with about 10 ms of sleep each, roughly five seconds. On a
		// timeout it returns without throwing, so the caller's next assert reports the failure.
		for (int i = 0; i < 500 && !done(); i++)
		{
			EngineLoop.RunFrame();
			Thread.Sleep(10);
		}
		// Runs one more frame even when done() already holds, so work queued in the frame that met
		// the condition has been processed.
		EngineLoop.RunFrame();
	}

	static T Current<T>() where T : View { return ViewController.currentView as T; }

	/// <summary>The texts of the view's rows, top row first.</summary>
	static List<string> Rows<T>(View view) where T : ScrollMenuOption
	{
		// A higher y is higher on screen, so sorting by descending y puts the top row first. Each
		// row's texts are joined with spaces, which is why callers take Split(' ')[0] for the
		// row's first word.
		return view.GetComponentsInChildren<T>().OrderByDescending(r => r.transform.position.y)
			.Select(r => string.Join(" ", r.GetComponentsInChildren<TextMesh>().Select(t => t.text))).ToList();
	}

	// The open dialog, through DialogBuilder.
	static string DialogTitle { get { return DialogBuilder.current.title; } }
	/// <summary>
	/// Both properties throw if no dialog is open, because DialogBuilder.current is then null.
	/// </summary>
	static string DialogMessage { get { return DialogBuilder.current.message; } }
	static void Press(string label)
	{
		// Only a TextMesh that carries a Button counts. If no such label matches, First throws,
		// which fails the test.
		DialogBuilder.current.root.GetComponentsInChildren<TextMesh>().First(t => t.text == label && t.GetComponent<Button>() != null).GetComponent<Button>().Tap();
	}

	static string Said(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter said = new StringWriter();
		Console.SetOut(said);
		// The finally restores the old writer even if the action throws, so later tests still
		// write to the real console.
		try { action(); } finally { Console.SetOut(old); }
		return said.ToString();
	}

	[Fact]
	public void GuildChat_KeyboardTextShowsAndOkSendsIt_EmptyOkShowsTheDialog_BackLeaves()
	{
		ViewController.SwitchView(ViewIndex.GUILD_CHAT);
		Guild_Chat_View chat = Current<Guild_Chat_View>();
		Assert.Equal(Locale.t("LABEL_261"), chat.titleBar.title_TM.text);
		Assert.Equal(Locale.t("LABEL_256"), chat.instruction_TC.Text);

		// Tapping OK with no text typed yet must open the dialog and send nothing.
		chat.btn_OK.Tap();
		Assert.Equal(Locale.t("LABEL_251"), DialogMessage);
		Assert.Empty(ChatManager.messages);

		chat.tagButton.Tap();
		TouchScreenKeyboard.Type("hello guild");
		EngineLoop.RunFrame();
		Assert.Equal("hello guild", chat.scrollMessage.text_TM.text);
		// Clearing the dialog lets the next assert prove that OK with text opens no new dialog.
		DialogBuilder.current = null;
		chat.btn_OK.Tap();
		Assert.Null(DialogBuilder.current);
		Assert.Equal(new[] { "hello guild" }, ChatManager.messages);

		chat.BackPressed();
		EngineLoop.RunFrame();
		Assert.Equal(ViewIndex.PREFERENCES_MAINMENU, ViewController.currentViewIndex);
		// Uses the engine's overloaded ==, which compares a destroyed object as equal to null.
		// Leaving the screen destroys the view.
		Assert.True(chat == null);
	}

	[Fact]
	public void GuildSearch_KeepsDigitsOfTheTypedId_AndOkWithoutOneShowsTheDialog()
	{
		ViewController.SwitchView(ViewIndex.GUILD_SEARCH);
		Guild_Search_View search = Current<Guild_Search_View>();
		search.btn_OK.Tap();
		Assert.Equal(Locale.t("LABEL_241"), DialogMessage);

		search.textField.Tap();
		TouchScreenKeyboard.Type("12a3-45");
		EngineLoop.RunFrame();
		// Only digits are kept: "12a3-45" becomes 12345, and the label shows it with a group
		// separator as "12,345".
		Assert.Equal(12345, search.friendID);
		Assert.Equal("12,345", search.friendID_TM.text);
	}

	[Fact]
	public void GameCenter_RowsSignInAndShowTheLeaderboardOrAchievements()
	{
		ViewController.SwitchView(ViewIndex.PREFERENCES_GAMECENTER);
		View view = Current<Preferences_GameCenter_View>();
		List<ScrollMenuOptionBasic> rows = view.GetComponentsInChildren<ScrollMenuOptionBasic>().ToList();
		Assert.Equal(new[] { Locale.t("MENU_65"), Locale.t("MENU_66") }, rows.Select(r => r.title_TM.text));
		Assert.Contains("leaderboard", Said(() => rows[0].Tap()));
		Assert.Contains("achievements", Said(() => rows[1].Tap()));
	}

	/// <summary>Opens the contact list on contacts already fetched, as the list does after its fetch.</summary>
	static Social_ContactList_View OpenContacts(List<Helper> contacts)
	{
		Game.runtimeData.mailContacts = contacts;
		View.ViewData data = new View.ViewData();
		data.setParamObject(Social_ContactList_View.KEY_LIST_OF_CONTACTS, contacts);
		ViewController.SwitchView(ViewIndex.SOCIAL_CONTACTLIST, data);
		return Current<Social_ContactList_View>();
	}

	static Helper Contact(int i)
	{
		return new Helper { uid = i, name = "P" + i, lastLogin = i, helperCard = new Card { attribute = i } };
	}

	[Fact]
	public void ListView_RecyclesRowsWhileScrolling_TapReachesTheItem_GoTopThenGoBottomOnASecondTap_AShortListStaysAtOnce()
	{
		// 20 contacts are backed by only 9 row objects, which are reused as the list scrolls.
		Social_ContactList_View view = OpenContacts(Enumerable.Range(0, 20).Select(Contact).ToList());
		ScrollMenuOptionFriend[] rows = view.GetComponentsInChildren<ScrollMenuOptionFriend>();
		Assert.Equal(9, rows.Length);
		GameObject container = rows[0].transform.parent.gameObject;

		ListPrefab list = view.GetComponentInChildren<ListPrefab>();
		// Drags from y 300 to y 800. The container follows the 500-unit move, so rows reuse their
		// objects to show P4 through P12.
		list.dragDetectionLayer.GetComponent<Button>().ButtonDownWithFingerPosEvent(new Vector3(300, 300, 0));
		iTouch.onGlobalFingerMove(new Vector2(300, 800));
		iTouch.onGlobalFingerUp();
		EngineLoop.RunFrame();
		Assert.Equal(500f, container.transform.localPosition.y);
		Assert.Equal(9, view.GetComponentsInChildren<ScrollMenuOptionFriend>().Length);
		Assert.Equal(Enumerable.Range(4, 9).Select(i => "P" + i), Rows<ScrollMenuOptionFriend>(view).Select(r => r.Split(' ')[0]));

		// Uses the row array taken before the drag, so this checks that a reused row taps through
		// to the item it now shows.
		rows.First(r => r.name_TM.text == "P6").Tap();
		Assert.Equal("P6", DialogTitle);

		while (DateTime.UtcNow.Millisecond > 500) Thread.Sleep(50);
		// The first tap of the go-top button scrolls to 0. The second tap scrolls to the bottom.
		view.titleBar.goTopButton.Tap();
		EngineLoop.RunSeconds(1f);
		Assert.Equal(0f, container.transform.localPosition.y);
		view.titleBar.goTopButton.Tap();
		EngineLoop.RunSeconds(1f);
		// Bottom of the list with rows 100 units high: 20 × 100 minus the visible scroll height.
		Assert.Equal(20 * 100f - Common.LIST_PREFAB_SCROLL_HEIGHT, container.transform.localPosition.y);

		// Reopening on the same contact list starts at the position where the previous view left
		// off.
		view = OpenContacts(view.viewData.paramObject<List<Helper>>(Social_ContactList_View.KEY_LIST_OF_CONTACTS));
		Assert.Equal(20 * 100f - Common.LIST_PREFAB_SCROLL_HEIGHT, view.GetComponentInChildren<ScrollMenuOptionFriend>().transform.parent.localPosition.y);

		bool arrived = false;
		view = OpenContacts(Enumerable.Range(0, 3).Select(Contact).ToList());
		// Three rows fit without scrolling, so GoToPosition(100) stays at 0 and runs the callback
		// at once, before any frame.
		Assert.Equal(0f, view.GetComponentInChildren<ListPrefab>().GoToPosition(100f, () => arrived = true));
		Assert.True(arrived);
	}

	[Fact]
	public void ContactList_FetchesTheContacts_SortsByTheChosenSort_TapOpensTheConversation()
	{
		UseServer();
		ViewController.SwitchView(ViewIndex.SOCIAL_CONTACTLIST);
		RunUntil(() => ViewController.currentView is Social_ContactList_View);
		View view = ViewController.currentView;
		// Rows first appear in the order the server returned. Choosing MAILBOX_FRIENDS_FIRST in
		// the sort dialog reorders them.
		Assert.Equal(new[] { "Bram", "Aria", "Cleo" }, Rows<ScrollMenuOptionFriend>(view).Select(r => r.Split(' ')[0]));

		view.titleBar.rightButton.Tap();
		Press(Common.GetSortingTypeName(SortType.MAILBOX_FRIENDS_FIRST));
		Assert.Equal(new[] { "Aria", "Bram", "Cleo" }, Rows<ScrollMenuOptionFriend>(view).Select(r => r.Split(' ')[0]));

		view.GetComponentsInChildren<ScrollMenuOptionFriend>().First(r => r.name_TM.text == "Cleo").Tap();
		// The tapped contact's dialog offers MENU_186, which opens the conversation with its mail.
		Press(Locale.t("MENU_186"));
		RunUntil(() => GameObject.Find("FriendChat") != null);
		FriendChatUIController chat = GameObject.Find("FriendChat").GetComponent<FriendChatUIController>();
		Assert.Equal("Cleo", chat.title_TM.text);
		Assert.Equal("Hello!", chat.mails_TM.text);
	}

	[Fact]
	public void ContactList_EmptyGoesBackToTheSocialMenu_FailedFetchToTheMailbox()
	{
		// An empty list opens no view at all. Only the DIALOG_39 dialog appears, and its Back
		// button goes to the social menu.
		OpenContacts(new List<Helper>());
		Assert.Null(ViewController.currentView);
		Assert.Equal(Locale.t("DIALOG_39"), DialogMessage);
		Press(Locale.t("LABEL_BACK"));
		Assert.Equal(ViewIndex.SOCIAL_MENU, ViewController.currentViewIndex);

		UseServer(false);
		DialogBuilder.current = null;
		ViewController.SwitchView(ViewIndex.SOCIAL_CONTACTLIST);
		// The fetch against the closed port ends in an error dialog, whose OK button goes to the
		// mailbox list.
		RunUntil(() => DialogBuilder.current != null);
		Press(Locale.t("LABEL_OK"));
		Assert.Equal(ViewIndex.SOCIAL_MAILBOX_LIST, ViewController.currentViewIndex);
	}

	/// <summary>Opens the reward list as an opened notification's deeplink does: fetched, then switched to.</summary>
	static SinglePlayerPVE_RewardList_View OpenRewards()
	{
		// RunUntil covers the fetch that precedes the switch to the reward list.
		Game.HandleOneSignalDeeplink("viewindex", "SINGLE_PLAYER_PVE_REWARD_LIST");
		RunUntil(() => ViewController.currentView is SinglePlayerPVE_RewardList_View);
		return Current<SinglePlayerPVE_RewardList_View>();
	}

	static string Score(View view)
	{
		// The player's score is shown in the title bar's size component.
		return view.titleBar.GetComponentInChildren<MenuTitleBarSize>().value_TM.text;
	}

	[Fact]
	public void PVERewards_BuyingWithTheScoreUpdatesScoreAndRemaining_NotEnoughScoreShowsTheDialog()
	{
		UseServer();
		View view = OpenRewards();
		Assert.Equal("1000", Score(view));
		Assert.Equal("Stamina Potion 300 5/5", Rows<ScrollMenuOptionSinglePlayerPVEReward>(view)[0]);

		// Index 2 follows component order, not screen order. With a score of 1000 this reward is
		// unaffordable, so confirming DIALOG_496 leads to DIALOG_493.
		view.GetComponentsInChildren<ScrollMenuOptionSinglePlayerPVEReward>()[2].Tap();
		Assert.Equal(Locale.t("DIALOG_496"), DialogTitle);
		Press(Locale.t("DIALOG_497"));
		Assert.Equal(Locale.t("DIALOG_493"), DialogTitle);

		view.GetComponentsInChildren<ScrollMenuOptionSinglePlayerPVEReward>().First(r => r.name_TM.text == "Stamina Potion").Tap();
		Press(Locale.t("DIALOG_497"));
		// A purchase replaces the view with a new instance, so the wait is for one that differs
		// from the old view.
		RunUntil(() => ViewController.currentView is SinglePlayerPVE_RewardList_View && ViewController.currentView != view);
		view = ViewController.currentView;
		// The Stamina Potion costs 300: 1000 − 300 = 700, and its remaining count drops from 5/5
		// to 4/5.
		Assert.Equal("700", Score(view));
		Assert.Equal("Stamina Potion 300 4/5", Rows<ScrollMenuOptionSinglePlayerPVEReward>(view)[0]);
	}
}
