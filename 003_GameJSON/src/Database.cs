using System.Collections.Generic;

/// <summary>
/// The game's static data: the monsters, by monster id.
/// </summary>
public class Database
{
	public Dictionary<int, Monster> monsters = new Dictionary<int, Monster>();
}
