using System.Collections.Generic;

/// <summary>
/// The player's account as the login reply sends it.
/// </summary>
public class User
{
	public int uid;
	public string name = string.Empty;
	public int level;
	public int exp;
	public int friendsCapacity;
	public int totalFriends;
	public List<Helper> friends = new List<Helper>();
	public Inventory inventory = new Inventory();
	public Inventory runesInventory = new Inventory();
	public Inventory runesEssenceInventory = new Inventory();
}
