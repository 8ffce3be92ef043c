using System.Collections.Generic;

/// <summary>
/// The game's static data: the monsters, by monster id, and the zones of the world map, by zone id.
/// </summary>
public class Database
{
	public Dictionary<int, Monster> monsters = new Dictionary<int, Monster>();
	public Dictionary<int, Zone> zones = new Dictionary<int, Zone>();
}
