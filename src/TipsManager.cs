using System.Collections.Generic;

/// <summary>
/// The loading tips: the locale's "TIP_&lt;n&gt;" texts, collected when the locale is loaded.
/// </summary>
public class TipsManager
{
	private static TipsManager _instance;
	private readonly Dictionary<string, string> _tips = new Dictionary<string, string>();

	public static TipsManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new TipsManager();
		}
		return _instance;
	}

	public void Reset()
	{
		_tips.Clear();
	}

	public void AddTips(string key, string message)
	{
		_tips[key] = message;
	}
}
