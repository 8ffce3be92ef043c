namespace TOS
{
	/// <summary>What a reward gives.</summary>
	public enum RewardType
	{
		ITEM,
		CARD,
		MIXED_LUCKYDRAW,
		RUNE_CUSTOM,
		RUNE_INVENTORY,
		RUNE_ESSENCE
	}
}
