namespace GameJSON
{
	/// <summary>
	/// The arena state sent beside a reward list; none of its fields is read here.
	/// </summary>
	public class ArenaUser
	{
	}
}
