/// <summary>An enemy's state in battle: its place in the wave and its HP left.</summary>
public class EnemyData
{
	public int monsterIndex;
	public float mCurrentHP;
}
