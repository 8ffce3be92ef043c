using System.Collections.Generic;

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
	public List<Helper> mailContacts = new List<Helper>();
	public CurrentSortingType currentSortingType = new CurrentSortingType();
	public Merchandise selectedMerchandise;
	public bool singlePlayerPVEEnterFromUserPurchase;
	public int drawMachineEffectType;
	public Zone currentZone;
	public Floor currentFloor;
}
