/// <summary>A deep link the game was opened with; Query is its query part, from the "?" on.</summary>
public class DeepLinkData
{
	public string Query;
}
