using UnityEngine;

/// <summary>Screen helpers.</summary>
public static class SF
{
	public const float DESIGN_WIDTH = 640f;
	public const float DESIGN_HEIGHT = 960f;

	/// <summary>A screen position in the 640 x 960 design space the menus are laid out in.</summary>
	public static Vector2 getRelativeVector(Vector2 screenPosition)
	{
		return new Vector2(screenPosition.x * DESIGN_WIDTH / Screen.width, screenPosition.y * DESIGN_HEIGHT / Screen.height);
	}
}
