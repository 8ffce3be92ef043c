/// <summary>
/// The player's account as the login reply sends it.
/// </summary>
public class User
{
	public int uid;
	public string name = string.Empty;
	public int level;
	public int exp;
}
