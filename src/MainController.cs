using UnityEngine;

/// <summary>
/// Follows the application's life: started afresh, or restored into an interrupted match. It lives
/// across scene loads; its creation starts the "AppLaunch" timer that the boot reads when done.
/// </summary>
public class MainController : MonoBehaviour
{
	public enum State
	{
		Loading,
		Started,
		Restored
	}

	private static MainController _instance;
	public State state = State.Loading;

	public static MainController GetInstance()
	{
		if (_instance == null)
		{
			Watchdog.SetTimer("AppLaunch");
			_instance = new GameObject("[MainController]").AddComponent<MainController>();
			DontDestroyOnLoad(_instance.gameObject);
		}
		return _instance;
	}

	public void OnApplicationStart()
	{
		state = State.Started;
		Watchdog.Log("[MainController] application started");
	}

	public void OnApplicationRestore()
	{
		state = State.Restored;
		Watchdog.Log("[MainController] application restored");
	}
}
