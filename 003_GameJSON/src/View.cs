using UnityEngine;

/// <summary>
/// Base of every screen. ViewController creates it on a switch and runs its life cycle: Setup,
/// then WillEnter, OnEnter and OnEnterDidFinish; on leaving WillExit, OnExit and OnExitDidFinish.
/// </summary>
public class View : MonoBehaviour
{
	/// <summary>What a switch hands to the next view.</summary>
	public class ViewData
	{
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
