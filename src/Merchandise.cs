using System.Collections.Generic;

/// <summary>Something a merchant sells: its price, stock and the items it holds.</summary>
public class Merchandise
{
	public enum MerchantType
	{
		SINGLE_PLAYER_PVE
	}

	public MerchantType merchantType;
	public string merchandiseID = string.Empty;
	public string name = string.Empty;
	public TOS.RewardType merchandiseType;
	public int price;
	/// <summary>The stock; -1 for no limit.</summary>
	public int total;
	public int remaining;
	public bool canMultiplePurchase;
	public string merchandiseDialogMessage = string.Empty;
	public List<GameJSON.Item> listOfItemInThisMerchandise = new List<GameJSON.Item>();

	public Merchandise(MerchantType merchantType)
	{
		this.merchantType = merchantType;
	}

	public bool isInfiniteAmount
	{
		get { return total == -1; }
	}

	public bool canBePurchased
	{
		get { return isInfiniteAmount || remaining > 0; }
	}
}
