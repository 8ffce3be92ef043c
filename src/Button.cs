using System;
using UnityEngine;

/// <summary>A tappable area: a finger down raises onFingerDown, a release on it raises onTap.</summary>
public class Button : GUI_Button
{
	public Action onTap;
	public Action<Vector2> onFingerDown;

	public virtual void Tap()
	{
		if (onTap != null)
		{
			onTap();
		}
	}

	public void CleanTap()
	{
		onTap = null;
	}

	/// <summary>Drops every handler: the tap's and the finger-down's.</summary>
	public void CleanEvents()
	{
		onTap = null;
		onFingerDown = null;
	}

	public override void ButtonDownEvent(Transform hit)
	{
	}

	public override void ButtonDownWithFingerPosEvent(Vector3 point)
	{
		if (onFingerDown != null)
		{
			onFingerDown(point);
		}
	}

	public override void ButtonUpEvent(Transform hit, int fingerId)
	{
		Tap();
	}

	public override bool ButtonOverEvent(Transform hit)
	{
		return true;
	}
}
