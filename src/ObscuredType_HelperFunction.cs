/// <summary>
/// The key the game's obscured values are hidden with, new for each start.
/// </summary>
public class ObscuredType_HelperFunction
{
	public static int cryptoKey;

	public static void RandomizeKeys()
	{
		cryptoKey = UnityEngine.Random.Range(1, int.MaxValue);
	}
}
