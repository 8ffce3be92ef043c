using System;
using UnityEngine;

/// <summary>
/// Drag scrolling of a list's container: the container follows the finger up and down, kept
/// between the top (0) and the end of the content, and reports each move.
/// </summary>
public class iScroll
{
	public bool moving;
	public bool mouseDown;

	private GameObject _container;
	private float _contentHeight, _viewHeight;
	private Action _onChange;
	private ScrollBar _scrollBar;
	private Vector2 _fingerStart;
	private float _containerStartY;

	public iScroll(GameObject container, float contentHeight, float viewHeight, Action onChange)
	{
		_container = container;
		_contentHeight = contentHeight;
		_viewHeight = viewHeight;
		_onChange = onChange;
	}

	public void SetScrollBar(ScrollBar scrollBar)
	{
		_scrollBar = scrollBar;
	}

	public void OnFingerDown(Vector2 position)
	{
		mouseDown = true;
		_fingerStart = position;
		_containerStartY = _container.transform.localPosition.y;
	}

	/// <summary>A finger going up the screen moves the content up.</summary>
	public void OnFingerMove(Vector2 position, bool ignoreThreshold)
	{
		if (!mouseDown)
		{
			return;
		}
		float delta = position.y - _fingerStart.y;
		if (!moving && Mathf.Abs(delta) < 10f && !ignoreThreshold)
		{
			return;
		}
		moving = true;
		Vector3 p = _container.transform.localPosition;
		p.y = Mathf.Clamp(_containerStartY + delta, 0f, Mathf.Max(0f, _contentHeight - _viewHeight));
		_container.transform.localPosition = p;
		OnUpdate(false, true);
	}

	public void OnFingerUp()
	{
		mouseDown = false;
	}

	public void Stop()
	{
		mouseDown = false;
		moving = false;
	}

	/// <summary>Each frame: a drag ends once the finger is up; the bar follows the content.</summary>
	public void OnUpdate(bool moveBar = true, bool notify = false)
	{
		if (!mouseDown)
		{
			moving = false;
		}
		if (moveBar && _scrollBar != null)
		{
			_scrollBar.MoveY(_container.transform.localPosition.y);
		}
		if (notify && _onChange != null)
		{
			_onChange();
		}
	}
}
