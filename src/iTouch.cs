using System;
using UnityEngine;

/// <summary>Touches anywhere on the screen, for whoever follows a drag.</summary>
public static class iTouch
{
	public static Action<Vector2> onGlobalFingerMove;
	public static Action onGlobalFingerUp;
}
