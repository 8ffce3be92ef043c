using UnityEngine;

/// <summary>
/// The menu camera's CamControl: an orthographic camera showing the whole screen, one world unit a
/// pixel.
/// </summary>
public class UICamControl : CamControl
{
	protected override void _Init()
	{
		height = 2f * myCam.orthographicSize;
		width = height * screenWidth / screenHeight;
		widthInPixel = screenWidth;
		heightInPixel = screenHeight;
		wholeScreenWidth = width;
		wholeScreenHeight = height;
		wholeScreenWidthInPixel = screenWidth;
		wholeScreenHeightInPixel = screenHeight;
	}
}
