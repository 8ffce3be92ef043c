using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every screen. ViewController creates it on a switch and runs its life cycle: Setup,
/// SetupTitleBar, ShouldEnterScene, then WillEnter, OnEnter and, after the returned time,
/// OnEnterDidFinish; on leaving WillExit, OnExit and, after the returned time, OnExitDidFinish.
/// </summary>
public class View : MonoBehaviour
{
	/// <summary>What a switch hands to the next view: named parameters and where back leads.</summary>
	public class ViewData
	{
		private Dictionary<string, object> _params = new Dictionary<string, object>();
		public ViewIndex backViewIndex;

		public T paramObject<T>(string key)
		{
			object value;
			return _params.TryGetValue(key, out value) ? (T)value : default(T);
		}

		public void setParamObject(string key, object value)
		{
			_params[key] = value;
		}

		public void setParamInt(string key, int value)
		{
			_params[key] = value;
		}
	}

	public ViewIndex viewIdentifier;
	public MenuTitleBar titleBar;
	protected string _titleName = string.Empty;
	protected ViewData _viewData;

	public ViewData viewData
	{
		get { return _viewData; }
	}

	public virtual void Setup(ViewData data = null)
	{
		_viewData = data;
	}

	/// <summary>The view's own title bar, showing its title; a view without a title has none.</summary>
	public virtual void SetupTitleBar()
	{
		if (string.IsNullOrEmpty(_titleName))
		{
			return;
		}
		titleBar = new GameObject("TitleBar").AddComponent<MenuTitleBar>();
		titleBar.transform.parent = transform;
		titleBar.transform.localPosition = new Vector3(320f, 0f, 0f);
		titleBar.SetTitle(_titleName);
	}

	public virtual bool ShouldEnterScene()
	{
		return true;
	}

	public virtual void WillEnter()
	{
	}

	public virtual float OnEnter()
	{
		return 0f;
	}

	public virtual void OnEnterDidFinish()
	{
	}

	public virtual void WillExit()
	{
	}

	public virtual float OnExit()
	{
		return 0f;
	}

	public virtual void OnExitDidFinish()
	{
	}

	public virtual void BackPressed()
	{
	}

	public virtual void RightPressed()
	{
	}

	/// <summary>The owl guide's speech bubble: the message with one button that closes it.</summary>
	protected void _CreateOwlDialog(string message, bool showOwl, Rect area, bool hideOnTap, Action onClose)
	{
		DialogBuilder builder = new DialogBuilder();
		builder.SetMessage(message, 0f, 0f);
		builder.AddButton(Locale.t("LABEL_OK"), onClose, false, true, 500f, false, 0, false, false, string.Empty);
		builder.Show(false, null, false, false, null);
	}
}
