using UnityEngine;

/// <summary>A block of text, shown by the TextMesh beside it.</summary>
public class TextContent : MonoBehaviour
{
	public TextMesh textmesh
	{
		get { return GetComponent<TextMesh>(); }
	}

	public string Text
	{
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}
}
