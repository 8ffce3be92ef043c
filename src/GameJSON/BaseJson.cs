namespace GameJSON
{
	/// <summary>
	/// Base of the server's replies that carry a data block; each reply type declares its own data.
	/// </summary>
	public class BaseJson
	{
	}
}
