/// <summary>
/// The budo battle event's state: whether its battle is being played.
/// </summary>
public class BudoBattleManager
{
	private static BudoBattleManager _instance;
	public bool isInGameplay;

	public static BudoBattleManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new BudoBattleManager();
		}
		return _instance;
	}
}
