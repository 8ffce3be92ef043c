using System.Collections.Generic;

/// <summary>The battle board: the enemies standing in the battle zone.</summary>
public class Labyrinth
{
	public static List<EnemyInstance> BattleZoneEnemy = new List<EnemyInstance>();
}
