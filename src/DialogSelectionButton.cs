using System;
using UnityEngine;

/// <summary>
/// A row of a dialog that can be chosen: its label, and a tick shown while it is selected.
/// </summary>
public class DialogSelectionButton : Button
{
	public TextMesh label;
	public GameObject tick;

	public bool selected
	{
		get { return tick.activeSelf; }
		set { tick.SetActive(value); }
	}

	/// <summary>The label's text; a disabled row takes no taps.</summary>
	public void Init(string text, bool isEnabled, Action tapAction)
	{
		label.text = text;
		collider.enabled = isEnabled;
		onTap = tapAction;
	}
}
