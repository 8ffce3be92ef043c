using UnityEngine;

/// <summary>An item shown large, turning, while its story is told.</summary>
public class StoryItem_Animation : MonoBehaviour
{
	public MenuIcon.IconType icon;

	public void Setup(MenuIcon.IconType icon)
	{
		this.icon = icon;
	}
}
