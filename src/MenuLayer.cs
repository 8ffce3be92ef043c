using UnityEngine;

/// <summary>
/// The menus' layer of the core scene: the player's info line, the loading overlay in front of
/// the menus and the border shown around the game on wide screens.
/// </summary>
public class MenuLayer : MonoBehaviour
{
	private static MenuLayer _instance;

	public Renderer androidBorder_GO;
	public GameObject overlay;
	public TextMesh userInfo_TM;

	void Awake()
	{
		_instance = this;
	}

	public static MenuLayer GetInstance()
	{
		return _instance;
	}

	public static void Overlay(bool show)
	{
		_instance.overlay.SetActive(show);
	}

	public static void SetMenuLayerActive(bool active)
	{
		_instance.gameObject.SetActive(active);
	}

	/// <summary>Shows the logged-in player's name and level, in the current language.</summary>
	public void ReloadUserInfo()
	{
		User user = Game.runtimeData.user;
		userInfo_TM.text = user == null ? string.Empty : Locale.t("MENU_USER_INFO", new object[] { "@name", user.name, "@level", user.level });
	}
}
