using UnityEngine;

/// <summary>
/// Helpers shared by the menus: the chosen language and the screen's area.
/// </summary>
public class Common
{
	public enum LanguageType
	{
		LANG_ZH,
		LANG_EN
	}

	/// <summary>The screen's size in pixels, set by SetScreenAreaValue.</summary>
	public static float screenWidth, screenHeight;

	/// <summary>The language saved in LANG_SELECTED; Chinese until English is chosen.</summary>
	public static LanguageType CurrentLanguageType()
	{
		return PlayerPrefs.GetString("LANG_SELECTED", "LANG_ZH") == "LANG_EN" ? LanguageType.LANG_EN : LanguageType.LANG_ZH;
	}

	public static void SetScreenAreaValue()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}
}
