/// <summary>A store of the player's things with a capacity.</summary>
public class Inventory
{
	public int count;
	public int capacity;

	public bool isFull
	{
		get { return count >= capacity; }
	}
}
