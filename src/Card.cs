/// <summary>A player's card: its monster and the abilities the lists sort by.</summary>
public class Card
{
	public int monsterId;
	public int attribute;
	public int hp;
	public int attack;
	public int recover;
}
