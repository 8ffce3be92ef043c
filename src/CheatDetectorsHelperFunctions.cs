/// <summary>
/// What the game does when a cheat detector fires.
/// </summary>
public class CheatDetectorsHelperFunctions
{
	public static bool speedHackDetected;

	public static void OnSpeedHackDetected()
	{
		speedHackDetected = true;
		Watchdog.LogWarning("[CheatDetector] speed hack detected");
	}
}
