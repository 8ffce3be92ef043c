/// <summary>
/// The multiplayer lobby: the room the player is in, by its hash.
/// </summary>
public class MPLobbyLogic
{
	public static string roomHash = string.Empty;

	public static void ResetRoomHash()
	{
		roomHash = string.Empty;
	}
}
