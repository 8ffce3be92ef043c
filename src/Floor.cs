using System.Collections.Generic;

/// <summary>A floor of a stage: what the server sends of it, and its waves of enemies.</summary>
public class Floor
{
	public int stageId;
	public int floorId;
	public string title;
	public int monsterId;
	public List<Wave> waves = new List<Wave>();

	public Floor(GameJSON.Floor json)
	{
		stageId = json.stageId;
		floorId = json.floorId;
		title = json.title;
		monsterId = json.monsterId;
	}
}
