/// <summary>An enemy of a floor's wave.</summary>
public class Enemy
{
	public int monsterId;
	public int HP;
}
