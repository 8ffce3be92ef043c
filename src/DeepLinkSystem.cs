/// <summary>
/// Opens the view a deep link names; one instance, made once the social plug-ins are ready.
/// </summary>
public class DeepLinkSystem
{
	private static DeepLinkSystem _instance;

	public static DeepLinkSystem GetInstance()
	{
		if (_instance == null)
		{
			_instance = new DeepLinkSystem();
		}
		return _instance;
	}
}
