using UnityEngine;

/// <summary>
/// The core scene's root: once its menu camera is set up, coreLoadComplete tells the boot object
/// that the core is ready. The game's data ships with it here, so the expansion counts as loaded.
/// </summary>
public class Core : MonoBehaviour
{
	public class Config
	{
		/// <summary>The key, in a notification's data, that names the view to open.</summary>
		public const string LINE_DEEPLINK_VIEWINDEX_TAG = "viewindex";
	}

	public static bool expansionLoaded = true;
	public static bool fetchObbInFirstTime = false;
	public static bool coreLoadComplete = false;
	public static bool gamePlayDataReady = false;

	public CamControl menuCamControl;

	void Start()
	{
		menuCamControl.Init();
		coreLoadComplete = true;
	}

	/// <summary>The day's refresh: logs in again for the day's data, then starts from the landing view.</summary>
	public static void DailyUpdate(bool force)
	{
		Game.Login(delegate() {
			ViewController.SwitchView(ViewIndex.LANDING_START, null, null);
		});
	}

	/// <summary>Enters the match the game logic holds: it shows its floor and wave.</summary>
	public static void GamePlayEnter()
	{
		Game.runtimeData.inGamePlay = true;
		MPGameLogic logic = MPGameLogic.GetInstance();
		GameObject gamePlay = new GameObject("GamePlay");
		gamePlay.AddComponent<TextMesh>().text = Locale.t("GAMEPLAY_FLOOR", new object[] { "@floor", logic.floorId, "@wave", logic.wave });
	}
}
