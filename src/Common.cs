using UnityEngine;

/// <summary>
/// Helpers shared by the menus: the chosen language, the screen's area, the lists' layout, time,
/// numbers and sort names.
/// </summary>
public class Common
{
	// The list's areas on the 640 x 960 screen: the drag layer covers it, the canvas holds the rows
	// below the title bar, the scroll area is where they scroll.
	public const float LIST_PREFAB_DRAG_X = 0f;
	public const float LIST_PREFAB_DRAG_Y = 0f;
	public const float LIST_PREFAB_DRAG_WIDTH = 640f;
	public const float LIST_PREFAB_DRAG_HEIGHT = 960f;
	public const float LIST_PREFAB_SCROLL_X = 0f;
	public const float LIST_PREFAB_SCROLL_Y = 220f;
	public const float LIST_PREFAB_SCROLL_WIDTH = 640f;
	public const float LIST_PREFAB_SCROLL_HEIGHT = 540f;
	public const float LIST_PREFAB_CANVAS_X = 0f;
	public const float LIST_PREFAB_CANVAS_Y = 100f;
	public const float LIST_PREFAB_CANVAS_WIDTH = 640f;
	public const float LIST_PREFAB_CANVAS_HEIGHT = 780f;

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

	/// <summary>Seconds since 1970 (UTC).</summary>
	public static int getTimeStamp()
	{
		return Watchdog.GetTimeStamp();
	}

	/// <summary>A number with thousands separators: 12345 gives "12,345".</summary>
	public static string number(long value)
	{
		return value.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
	}

	public static string GetSortingTypeName(SortType sortType)
	{
		return Locale.t("SORT_" + sortType);
	}

	/// <summary>The text in the text mesh's rich-text colour tag: "<color=#RRGGBBAA>text</color>".</summary>
	public static string ColorText(string text, Color color)
	{
		return "<color=#" + HexByte(color.r) + HexByte(color.g) + HexByte(color.b) + HexByte(color.a) + ">" + text + "</color>";
	}

	static string HexByte(float value)
	{
		return Mathf.RoundToInt(Mathf.Clamp01(value) * 255f).ToString("X2");
	}

	/// <summary>
	/// The height the mesh's text takes, from its lines alone (so a hidden or not yet drawn mesh
	/// measures too): lines x characterSize x lineSpacing, in world scale; 0 for no text.
	/// </summary>
	public static float GetAccurateBoundHeight(TextMesh tm)
	{
		if (string.IsNullOrEmpty(tm.text))
		{
			return 0f;
		}
		return tm.text.Split('\n').Length * tm.characterSize * tm.lineSpacing * tm.transform.lossyScale.y;
	}
}
