using System.Collections.Generic;

/// <summary>A stage and its floors, by floor id.</summary>
public class Stage
{
	public int stageId;
	public Dictionary<int, Floor> floors = new Dictionary<int, Floor>();
}
