/// <summary>The screen buying several of one merchandise; its view is not in this build.</summary>
public class Shop_Merchant_Multi_Purchase_View
{
	/// <summary>The most of one merchandise bought at once.</summary>
	public static int itemBuyLimit = 99;
}
