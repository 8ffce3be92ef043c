/// <summary>An enemy in battle, with its battle data.</summary>
public class EnemyInstance
{
	public EnemyData mData = new EnemyData();
}
