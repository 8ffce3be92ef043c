using System;
using System.Collections.Generic;

/// <summary>The rows of a list: each entry's data and the action a tap on it runs.</summary>
public class ListViewAdapter
{
	private List<object> _data = new List<object>();
	private List<Action> _actions = new List<Action>();

	public int Count
	{
		get { return _data.Count; }
	}

	public void Add(object data, Action action)
	{
		_data.Add(data);
		_actions.Add(action);
	}

	/// <summary>Adds an entry with no action, at index, or at the end when index is -1.</summary>
	public void Add(object data, string key, int index)
	{
		if (index < 0 || index > _data.Count)
		{
			index = _data.Count;
		}
		_data.Insert(index, data);
		_actions.Insert(index, null);
	}

	public object GetData(int index)
	{
		return index >= 0 && index < _data.Count ? _data[index] : null;
	}

	public Action GetAction(int index)
	{
		return index >= 0 && index < _actions.Count ? _actions[index] : null;
	}
}
