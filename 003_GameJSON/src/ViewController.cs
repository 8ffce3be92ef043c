using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches between the screens. Each view index this code holds maps to its view class; a switch
/// builds the view, runs Setup, takes the current view out (WillExit, OnExit, OnExitDidFinish after
/// its time, then destroyed) and brings the new one in (WillEnter, OnEnter, OnEnterDidFinish after
/// its time). An index whose view is not in this code only takes the current view out.
/// </summary>
public class ViewController : MonoBehaviour
{
	private static readonly Dictionary<ViewIndex, Type> _views = new Dictionary<ViewIndex, Type>()
	{
		{ ViewIndex.LANDING_START, typeof(Landing_TouchScreenToStartView) },
	};

	private static ViewController _instance;

	public static View currentView;
	public static ViewIndex currentViewIndex;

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

	/// <summary>onComplete runs once the new view has entered.</summary>
	public static void SwitchView(ViewIndex index, Action onComplete, View.ViewData data)
	{
		ViewController controller = instance;
		Type type;
		_ExitCurrent();
		currentViewIndex = index;
		if (!_views.TryGetValue(index, out type))
		{
			Debug.Log("[ViewController] " + index + " is not in this build");
			return;
		}
		View view = (View)new GameObject(type.Name).AddComponent(type);
		view.viewIdentifier = index;
		view.Setup(data);
		currentView = view;
		view.WillEnter();
		float time = view.OnEnter();
		controller.StartCoroutine(_After(time, delegate() {
			view.OnEnterDidFinish();
			if (onComplete != null)
			{
				onComplete();
			}
		}));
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
		instance.StartCoroutine(_After(time, delegate() {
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
