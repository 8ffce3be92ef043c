/// <summary>The menu's icons.</summary>
public class MenuIcon
{
	public enum IconType
	{
		KILL_MONSTER_GAIN_SCORE
	}
}
