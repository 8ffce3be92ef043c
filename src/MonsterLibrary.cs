using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene component that holds monster templates and icons, reached through a static instance.
/// </summary>
public class MonsterLibrary : MonoBehaviour
{
	public List<Monster> templateMonster= new List<Monster>();

	// System data
	public static MonsterLibrary _monLib = null;

	// Sprites for monster screen
	public Texture2D[] mon_icon;

	// Sprites for monster screen
	public Texture2D remove_icon;
	
	// Is dirty? Need to Serialize?
	public bool dirty = false;
	
	public void Awake()
	{
		// The last instance to run Awake becomes the shared one.
		_monLib = this;
	}
	/// <summary>
	/// Returns null before any Awake has run; that case is only logged.
	/// </summary>
	public static MonsterLibrary getInstance()
	{
		if (_monLib == null)Watchdog.Log("WTF");
		return _monLib;
	}
	// icon

	// Get
	public Texture2D getIcon(int id)
	{
		// Only the first three icons are ever used, e.g. id 7 gives 1. A negative id gives a
		// negative index and throws.
		id %= 3;
		return mon_icon[id];
	}

	// Template
	public Monster getTemplateMonster(int templateID)
	{
		// templateID is used directly as the list index; an ID out of range throws
		// ArgumentOutOfRangeException.
		return templateMonster[templateID];
	}
	
	
}
