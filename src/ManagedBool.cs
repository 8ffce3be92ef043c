using System.Collections.Generic;

/// <summary>
/// A flag several owners can switch off, each under its own key: it is true only while no key
/// holds it false (and its initial value is true).
/// </summary>
public class ManagedBool
{
	private readonly bool _initial;
	private readonly List<object> _falseKeys = new List<object>();

	public ManagedBool(bool initial)
	{
		_initial = initial;
	}

	public bool isTrue
	{
		get { return _initial && _falseKeys.Count == 0; }
	}

	public void SetFalse(object key)
	{
		if (!_falseKeys.Contains(key))
		{
			_falseKeys.Add(key);
		}
	}

	public void SetTrue(object key)
	{
		_falseKeys.Remove(key);
	}
}
