using UnityEngine;

/// <summary>A message box whose text scrolls when it is longer than the box.</summary>
public class ScrollMessage : MonoBehaviour
{
	public TextMesh text_TM;

	public void Setup(string message, bool showScrollBar, bool alignCenter, bool resetPosition, bool autoScroll, int maxLength)
	{
		if (maxLength >= 0 && message.Length > maxLength)
		{
			message = message.Substring(0, maxLength);
		}
		text_TM.text = message;
	}
}
