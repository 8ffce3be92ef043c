using System.Collections.Generic;

/// <summary>A zone of the world map and its stages, by stage id.</summary>
public class Zone
{
	public enum Type
	{
		NORMAL,
		SINGLE_PLAYER_PVE
	}

	public Type type;
	public Dictionary<int, Stage> stages = new Dictionary<int, Stage>();
}
