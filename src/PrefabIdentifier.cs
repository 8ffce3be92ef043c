/*
 * Tags a prefab with a numeric kind; one left at NONE logs an error and destroys its game object
 * on Awake.
 */
using UnityEngine;

public class PrefabIdentifier : MonoBehaviour
{
	public enum Type : int
	{
		NONE = 0,
		MENU_OPTION_DUNGEON = 1001,
		/// <summary>
		/// Unnumbered members count up from 1001, so this one is 1002.
		/// </summary>
		MENU_OPTION_STAGE,
		MENU_OPTION_BASIC,
		MENU_OPTION_CARD,
		MENU_OPTION_PLAYER,
		MENU_OPTION_ROOM,
		MENU_OPTION_FLOOR_WITH_MONSTER,
		AUDIO_SOURCE_TEMPLATE = 8001,
	}

	public PrefabIdentifier.Type type;

	void Awake()
	{
		if (this.type == PrefabIdentifier.Type.NONE)
		{
			Watchdog.LogError("Missing Identifier, destroy the prefab");
			Object.Destroy(base.gameObject);
		}
	}
}
