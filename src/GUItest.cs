/*
 * Draws a 50 by 50 button; clicking pushes a long fixed string into _TC.
 */
using UnityEngine;

public class GUItest : MonoBehaviour {
  public TextContent _TC;
  
  void OnGUI()
  {
    if (GUI.Button(new Rect(10, 10, 50, 50), "click"))
    {
      _TC.Text = "1234567890 1234567890 1234567890 1234567890 1234567890 1234567890 1234567890 1234567890";
    }
  }
}
