namespace GameJSON
{
	/// <summary>
	/// One bonus of the single-player PVE event, as the login reply sends it; none of its fields
	/// is read here.
	/// </summary>
	public class SinglePlayerPVEBonus
	{
	}
}
