/// <summary>
/// The state of the running session that the screens share, kept in Game.runtimeData: the
/// logged-in user (null until Game.Login has one) and the start's flags and timing.
/// </summary>
public class RuntimeData
{
	public User user;
	public bool inGamePlay;
	public bool isMultiplayCoopMode;
	public float bootLoadingTime;
}
