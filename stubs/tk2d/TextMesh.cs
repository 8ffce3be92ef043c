// Stand-in for the 2D Toolkit plug-in's text mesh: it keeps its text and anchor; nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public TextAnchor anchor = TextAnchor.UpperLeft;
}
