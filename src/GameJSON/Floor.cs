namespace GameJSON
{
	/// <summary>
	/// A floor of a stage as the server sends it.
	/// </summary>
	public class Floor
	{
		public int stageId;
		public int floorId;
		public string title;
		public int monsterId;
	}
}
