/// <summary>The arena modes' state: whether the battle being played is an arena one.</summary>
public class ArenaManager
{
	private static ArenaManager _instance;

	public bool isArenaGamePlay;
	public bool isArenaDanGamePlay;
	public bool isEnabled;

	public static ArenaManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new ArenaManager();
		}
		return _instance;
	}
}
