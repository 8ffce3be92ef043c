using UnityEngine;

/// <summary>The bar beside a scrolling list, showing how far down the content is.</summary>
public class ScrollBar : MonoBehaviour
{
	/// <summary>0 at the top of the content, 1 at its end.</summary>
	public float value;
	private float _range;

	public static ScrollBar Create(GameObject parent, Rect area, float contentHeight, ScrollAlign align, float margin)
	{
		ScrollBar bar = new GameObject("ScrollBar").AddComponent<ScrollBar>();
		bar.Setup(parent, area, contentHeight, align, margin);
		return bar;
	}

	public void Setup(GameObject parent, Rect area, float contentHeight, ScrollAlign align, float margin)
	{
		transform.parent = parent.transform;
		transform.localPosition = new Vector3(align == ScrollAlign.LEFT ? area.width - margin : margin, 0f, -1f);
		_range = Mathf.Max(0f, contentHeight - area.height);
	}

	public void MoveY(float y)
	{
		value = _range <= 0f ? 0f : Mathf.Clamp01(y / _range);
	}
}
