using UnityEngine;

/// <summary>A titled button; while blocked, taps do nothing.</summary>
public class SingleButton_Prefab : Button
{
	public TextMesh title_TM;
	public bool IsBlocked;

	public void SetUp(string title)
	{
		title_TM.text = title;
	}

	public override void Tap()
	{
		if (!IsBlocked)
		{
			base.Tap();
		}
	}
}
