/// <summary>What a list's filter works on.</summary>
public class FilterObject
{
	public enum Type
	{
		CARD
	}
}
