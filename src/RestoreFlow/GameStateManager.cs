namespace RestoreFlow
{
	/// <summary>
	/// The saved state of an interrupted match: GAME_RESTORE_DATA ("floor=&lt;id&gt;;wave=&lt;n&gt;"),
	/// saved by the version in GAME_RESTORE_VERSION, with GAME_RESTORE_ON_RESUME set while it waits
	/// to be restored.
	/// </summary>
	public class GameStateManager
	{
		public const string VERSION = "1";

		/// <summary>Drops restore data saved by another version of the game.</summary>
		public static void HashVersionValidation()
		{
			if (IMPlayerPrefManager.HasKey("GAME_RESTORE_DATA") && UnityEngine.PlayerPrefs.GetString("GAME_RESTORE_VERSION") != VERSION)
			{
				Watchdog.LogWarning("[GameStateManager] restore data of another version dropped");
				Clear();
			}
		}

		/// <summary>
		/// Reads the saved match into RestoreGameplay. Data that can't be read is dropped with the
		/// restore flag, and the answer is false.
		/// </summary>
		public static bool Restore()
		{
			int floor = -1, wave = -1;
			foreach (string pair in UnityEngine.PlayerPrefs.GetString("GAME_RESTORE_DATA").Split(';'))
			{
				string[] kv = pair.Split('=');
				if (kv.Length == 2 && kv[0] == "floor")
				{
					int.TryParse(kv[1], out floor);
				}
				if (kv.Length == 2 && kv[0] == "wave")
				{
					int.TryParse(kv[1], out wave);
				}
			}
			if (floor < 0 || wave < 0)
			{
				Clear();
				Game.restoreOnResume = false;
				return false;
			}
			RestoreGameplay.floorId = floor;
			RestoreGameplay.wave = wave;
			RestoreGameplay.isReady = true;
			return true;
		}

		public static void Clear()
		{
			UnityEngine.PlayerPrefs.DeleteKey("GAME_RESTORE_DATA");
			UnityEngine.PlayerPrefs.DeleteKey("GAME_RESTORE_VERSION");
			IMPlayerPrefManager.SetInt("GAME_RESTORE_ON_RESUME", 0);
			RestoreGameplay.isReady = false;
		}
	}
}
