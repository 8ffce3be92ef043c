using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every screen. ViewController creates it on a switch and runs its life cycle: Setup,
/// then WillEnter, OnEnter and OnEnterDidFinish; on leaving WillExit, OnExit and OnExitDidFinish.
/// </summary>
public class View : MonoBehaviour
{
	/// <summary>What a switch hands to the next view: named parameters.</summary>
	public class ViewData
	{
		private Dictionary<string, object> _params = new Dictionary<string, object>();

		public T paramObject<T>(string key)
		{
			object value;
			return _params.TryGetValue(key, out value) ? (T)value : default(T);
		}

		public void setParamObject(string key, object value)
		{
			_params[key] = value;
		}
	}

	public ViewIndex viewIdentifier;
	protected ViewData _viewData;

	public virtual void Setup(ViewData data = null)
	{
		_viewData = data;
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
}
