namespace GameJSON
{
	/// <summary>A reward of the event as the server sends it; total is -1 for no limit.</summary>
	public class SinglePlayerPVEReward
	{
		public string merchandiseId;
		public string name;
		public int type;
		public int price;
		public int total;
		public int remaining;
		public bool multiplePurchase;
		public string message;
		public Item[] items;
	}
}
