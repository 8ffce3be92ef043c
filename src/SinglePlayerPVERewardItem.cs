/*
 * Builds a purchasable reward from the server's JSON record by copying its fields onto the
 * Merchandise base made for the given merchant type.
 */
using System.Collections.Generic;

/// <summary>A reward of the single-player PVE event, bought with the event's score.</summary>
public class SinglePlayerPVERewardItem : Merchandise
{
	public SinglePlayerPVERewardItem(GameJSON.SinglePlayerPVEReward json, MerchantType merchantType) : base(merchantType)
	{
		merchandiseID = json.merchandiseId;
		name = json.name;
		merchandiseType = (TOS.RewardType)json.type;
		price = json.price;
		total = json.total;
		remaining = json.remaining;
		canMultiplePurchase = json.multiplePurchase;
		merchandiseDialogMessage = json.message;
		// A missing items array becomes an empty list, so the list is never null after
		// construction.
		listOfItemInThisMerchandise = new List<GameJSON.Item>(json.items ?? new GameJSON.Item[0]);
	}
}
