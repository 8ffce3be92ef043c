using System;

/// <summary>
/// The game's fixed settings: the salt that signs each request to the game server, and the
/// server's base URL, taken from the GAME_SERVER_URL environment variable and otherwise the
/// game-server stand-in on this machine.
/// </summary>
public class Config
{
	public const string salt = "GAME_SALT_PLACEHOLDER";

	public static string serverURL
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			return string.IsNullOrEmpty(url) ? "http://127.0.0.1:5080/" : url;
		}
	}
}
