/// <summary>Another player as the server lists them: a friend, a helper or a mail contact.</summary>
public class Helper
{
	public int uid;
	public string name = string.Empty;
	public int level;
	public int friendsCapacity;
	public int totalFriends;
	/// <summary>When the player was last online, in seconds since 1970.</summary>
	public int lastLogin;
	public bool isFriend;
	public bool isGuildMember;
	public Card helperCard;
	public Conversation conversation;

	/// <summary>The value a list sorted by sortType shows for this player.</summary>
	public string SortValue(SortType sortType)
	{
		switch (sortType)
		{
			case SortType.ATTRIBUTE:
				return helperCard.attribute.ToString();
			case SortType.HP:
				return Common.number(helperCard.hp);
			case SortType.ATTACK:
				return Common.number(helperCard.attack);
			case SortType.RECOVER:
				return Common.number(helperCard.recover);
			default:
				return Locale.dateDiff(System.DateTime.UtcNow, System.DateTimeOffset.FromUnixTimeSeconds(lastLogin).UtcDateTime);
		}
	}
}
