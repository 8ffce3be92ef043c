using System.Collections.Generic;

/// <summary>One wave of a floor's enemies.</summary>
public class Wave
{
	public List<Enemy> enemies = new List<Enemy>();
}
