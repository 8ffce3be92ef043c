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
	/// <summary>The features turned off on this client (FeaturesComm's names); empty turns none off.</summary>
	public System.Collections.Generic.List<string> featuresLimitedList = new System.Collections.Generic.List<string>();
}
