/*
 * Pairs an item id with an amount, as plain public fields.
 */
namespace GameJSON
{
	public class Item
	{
		public int itemId;

		public int amount;
	}
}
