/// <summary>The sort chosen for each list, kept while the game runs.</summary>
public class CurrentSortingType
{
	public int mailContactList;
}
