/// <summary>The orders a list of players can be sorted in.</summary>
public enum SortType
{
	ATTRIBUTE,
	HP,
	ATTACK,
	RECOVER,
	LAST_ONLINE,
	MAILBOX_FRIENDS_FIRST,
	MAILBOX_GUILD_MEMBERS_FIRST
}
