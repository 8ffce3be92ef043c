/*
 * Fills a dialog entry with a status icon and white name and description text, then sizes its
 * background and box collider to fit that text.
 */
using UnityEngine;

public class SpecialTargetDialog_Box : MonoBehaviour
{
	public tk2dSlicedSprite bg;
	public tk2dSprite icon;
	public TextContent name_TC;
	public TextContent des_TC;
	new public BoxCollider collider;

	static readonly string spriteName = "refineLevel";

	static readonly float PADDING = 8f;
	static readonly float PADDING2 = 3.5f;
	static readonly float PADDING3 = 10f;
	static readonly float SPACE_HEIGHT = 10f;

	public void Setup(string name, string des, bool isFinished)
	{
		if (isFinished)
		{
			icon.SetSprite(spriteName + 1 + "On");
		}
		else
		{
			icon.SetSprite(spriteName + 2);
		}

		this.collider = transform.GetComponent<BoxCollider>();

		name_TC.Text = Common.ColorText(name, new UnityEngine.Color(255 / 255f, 255 / 255f, 255 / 255f, 255f / 255f));
		des_TC.Text = Common.ColorText(des, new UnityEngine.Color(255 / 255f, 255 / 255f, 255 / 255f, 255f / 255f));
		// GetHeight is read only after both texts are set, because it measures their meshes.
		bg.dimensions = new Vector2(bg.dimensions.x, GetHeight());
		collider.size += new Vector3(-80f, SPACE_HEIGHT * 2, 0f);
		// The collider's center moves down by half the height plus SPACE_HEIGHT.
		collider.center = new Vector3(0f, -((GetHeight() / 2) + SPACE_HEIGHT), 0f);
	}

	public float GetHeight()
	{
		// The fixed padding adds up to 29.5 units, plus the measured heights of both text meshes.
		return PADDING + PADDING2 + Common.GetAccurateBoundHeight(name_TC.textmesh) +
		PADDING3 + Common.GetAccurateBoundHeight(des_TC.textmesh) + PADDING;
	}
}
