using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches between the screens. Each view index this code holds maps to its view class; a switch
/// builds the view (from the "Views/&lt;class&gt;" resource when there is one), runs Setup,
/// SetupTitleBar and ShouldEnterScene, and when it may enter, takes the current view out (WillExit,
/// OnExit, OnExitDidFinish after its time, then destroyed) and brings the new one in (WillEnter,
/// OnEnter, OnEnterDidFinish after its time). An index whose view is not in this code only takes
/// the current view out.
/// </summary>
public class ViewController : MonoBehaviour
{
	private static readonly Dictionary<ViewIndex, Type> _views = new Dictionary<ViewIndex, Type>()
	{
		{ ViewIndex.LANDING_START, typeof(Landing_TouchScreenToStartView) },
		{ ViewIndex.GUILD_CHAT, typeof(Guild_Chat_View) },
		{ ViewIndex.GUILD_SEARCH, typeof(Guild_Search_View) },
		{ ViewIndex.PREFERENCES_GAMECENTER, typeof(Preferences_GameCenter_View) },
		{ ViewIndex.SOCIAL_CONTACTLIST, typeof(Social_ContactList_View) },
		{ ViewIndex.SINGLE_PLAYER_PVE_REWARD_LIST, typeof(SinglePlayerPVE_RewardList_View) },
	};

	private static ViewController _instance;
	private static Action _onLockScroll, _onUnlockScroll;

	public static View currentView;
	public static ViewIndex currentViewIndex;
	public static ViewIndex nextViewIndex;
	/// <summary>True while a switch waits for the server before it shows its view.</summary>
	public static bool waiting;

	private static ViewController instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("[ViewController]").AddComponent<ViewController>();
				currentView = null;
			}
			return _instance;
		}
	}

	public static void SwitchView(ViewIndex index)
	{
		SwitchView(index, null, null);
	}

	public static void SwitchView(ViewIndex index, View.ViewData data)
	{
		SwitchView(index, null, data);
	}

	/// <summary>onComplete runs once the new view has entered.</summary>
	public static void SwitchView(ViewIndex index, Action onComplete, View.ViewData data)
	{
		nextViewIndex = index;
		ViewController controller = instance;
		Type type;
		if (!_views.TryGetValue(index, out type))
		{
			Debug.Log("[ViewController] " + index + " is not in this build");
			_ExitCurrent();
			currentViewIndex = index;
			return;
		}

		GameObject template = Resources.Load("Views/" + type.Name) as GameObject;
		GameObject go = template != null ? Instantiate(template) : new GameObject(type.Name, type);
		go.name = type.Name;
		View view = (View)go.GetComponent(type);
		view.viewIdentifier = index;
		// A view always gets view data, an empty one when the switch brings none.
		view.Setup(data ?? new View.ViewData());
		view.SetupTitleBar();
		if (!view.ShouldEnterScene())
		{
			Destroy(go);
			return;
		}

		waiting = false;
		_ExitCurrent();
		currentView = view;
		currentViewIndex = index;
		view.WillEnter();
		float time = view.OnEnter();
		controller.StartCoroutine(_After(time, () =>
		{
			view.OnEnterDidFinish();
			if (onComplete != null)
			{
				onComplete();
			}
		}));
	}

	/// <summary>Takes the current view out and waits: the action fetches what the next view needs
	/// and switches to it.</summary>
	public static void SwitchView(Action action)
	{
		waiting = true;
		_ExitCurrent();
		action();
	}

	public static void SetOnLockScroll(Action action)
	{
		_onLockScroll = action;
	}

	public static void SetOnUnlockScroll(Action action)
	{
		_onUnlockScroll = action;
	}

	private static void _ExitCurrent()
	{
		View view = currentView;
		currentView = null;
		if (view == null)
		{
			return;
		}
		view.WillExit();
		float time = view.OnExit();
		instance.StartCoroutine(_After(time, () =>
		{
			view.OnExitDidFinish();
			Destroy(view.gameObject);
		}));
	}

	private static IEnumerator _After(float time, Action action)
	{
		if (time > 0f)
		{
			yield return new WaitForSeconds(time);
		}
		action();
	}
}
