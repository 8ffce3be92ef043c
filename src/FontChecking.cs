/*
 * Runs in the editor as well as in play mode, measuring a TextMesh each frame. It sums glyph
 * widths from the font, records renderer bounds and an accurate height, and mirrors the text into
 * TextContent.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FontChecking : MonoBehaviour {
  public TextMesh tm;
  public TextContent tc;
  public Font font;
  public float width = 0;
  public float rendererWidth = 0;
  public float height = 0;
  public float rendererHeight = 0;
	CharacterInfo info;
	void Update () {
	  if (tm == null)
      return;
    // Uses height from the previous Update, since it is recomputed further down.
    if (collider != null)
      (collider as BoxCollider).size  = new Vector3 (renderer.bounds.size.x, height, 0);

	  if (tc == null)
    {
      tc = tm.GetComponent<TextContent> ();
    }
    if (font != tm.font)
    {
      font = tm.font;
    }
    width = 0f;
    foreach (char c in tm.text)
    {
      if (font.GetCharacterInfo (c, out info, 28))
      {
        // Glyph metrics are read at font size 28 and scaled; a 14-wide glyph with characterSize 1
        // adds 1.4; characters without info add nothing.
        width += info.width * tm.characterSize / 10;
      }
    }
    if (tc != null)
      tc.Text = tm.text;
    rendererWidth = tm.renderer.bounds.size.x;
    height = Common.GetAccurateBoundHeight (tm);
    rendererHeight = tm.renderer.bounds.size.y;
	}

}
