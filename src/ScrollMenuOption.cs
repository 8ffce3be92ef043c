using System;
using UnityEngine;

/// <summary>
/// A row of a ListPrefab. The list binds the row's data through Init; a rebinding handed over with
/// SetupAction runs when the list sends RunSetup, once the rows have settled.
/// </summary>
public class ScrollMenuOption : Button
{
	public object data;
	private Action _pendingSetup;

	/// <summary>The row's height, its collider's.</summary>
	public float scrollMenuOptionHeight
	{
		get { return GetComponent<BoxCollider>().size.y; }
	}

	public virtual void Init(object data, bool animate)
	{
	}

	public void SetupAction(Action setup)
	{
		_pendingSetup = setup;
	}

	private void RunSetup()
	{
		if (_pendingSetup != null)
		{
			Action setup = _pendingSetup;
			_pendingSetup = null;
			setup();
		}
	}

	public void Clicked()
	{
	}

	public void OnEnter(float x, float delay)
	{
	}

	public void WillExit()
	{
	}

	public void OnExit(float x, float delay)
	{
	}

	public virtual void OnExitDidFinish()
	{
	}
}
