using UnityEngine;

/// <summary>
/// The first finger, or the mouse's left button, as one pointer.
/// </summary>
public static class InputHandler
{
	public static Vector3 mousePosition
	{
		get { return Input.mousePosition; }
	}

	public static bool GetMouseButtonDown()
	{
		return Input.GetMouseButtonDown(0);
	}

	public static bool GetMouseButtonUp()
	{
		return Input.GetMouseButtonUp(0);
	}

	public static bool GetMouseButton()
	{
		return Input.GetMouseButton(0);
	}
}
