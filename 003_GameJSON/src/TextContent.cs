using UnityEngine;

/// <summary>A block of text, shown by the TextMesh beside it.</summary>
public class TextContent : MonoBehaviour
{
	public string Text
	{
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}
}
