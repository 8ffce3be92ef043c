/// <summary>
/// The party mode's state: whether a party battle is being played.
/// </summary>
public class PartyModeManager
{
	private static PartyModeManager _instance;
	public bool isInGameplay;

	public static PartyModeManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new PartyModeManager();
		}
		return _instance;
	}
}
