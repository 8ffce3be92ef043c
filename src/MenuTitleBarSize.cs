using UnityEngine;

/// <summary>A counter beside the title bar: an icon and a value; tapping it explains the value.</summary>
public class MenuTitleBarSize : MonoBehaviour
{
	public Button button;
	public TextMesh value_TM;
	public string iconName;

	public void Setup(string value, string iconName, bool showMax)
	{
		value_TM.text = value;
		this.iconName = iconName;
	}
}
