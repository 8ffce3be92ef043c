namespace GameJSON
{
	/// <summary>
	/// A card as the server sends it in loot and reward replies; none of its fields is read here.
	/// </summary>
	public class Card
	{
	}
}
