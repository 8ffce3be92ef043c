using RestoreFlow;

/// <summary>
/// The match being played: restored from the saved state, or cleaned up when given up.
/// </summary>
public class MPGameLogic
{
	private static MPGameLogic _instance;
	public int floorId = -1;
	public int wave = -1;

	public static MPGameLogic GetInstance()
	{
		if (_instance == null)
		{
			_instance = new MPGameLogic();
		}
		return _instance;
	}

	/// <summary>Takes the match back from the restored state.</summary>
	public void RestoreGame()
	{
		floorId = RestoreGameplay.floorId;
		wave = RestoreGameplay.wave;
	}

	/// <summary>Forgets the match and its saved state.</summary>
	public void CleanUpGameData()
	{
		floorId = -1;
		wave = -1;
		GameStateManager.Clear();
	}
}
