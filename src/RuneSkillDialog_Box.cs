/*
 * Fills one rune skill entry with an on or off icon and a white or grey description, then resizes
 * its background to fit the stacked text.
 */
using UnityEngine;

public class RuneSkillDialog_Box : MonoBehaviour {
	public tk2dSlicedSprite bg;
	public tk2dSprite icon;
	public TextContent name_TC;
	public TextContent des_TC;

	private static readonly string[] spriteNames = new string[] { "FM_I_on","FM_II_on","FM_III_on","FM_IV_on","FM_V_on" };
	private static readonly string[] spriteNamesOff = new string[] { "FM_I_off", "FM_II_off", "FM_III_off", "FM_IV_off", "FM_V_off" };

	private static readonly float PADDING = 8f;
	private static readonly float PADDING2 = 3.5f;
	private static readonly float PADDING3 = 10f;

	public RuneSkillDialog_Box() {
	}

	/// <summary>
	/// index picks from both five-entry sprite arrays, so it must be 0 to 4.
	/// </summary>
	public void Setup(int index, string name, string des, bool isUnlocked) {
		if (isUnlocked) {
			icon.SetSprite (spriteNames [index]);
			des_TC.Text = Common.ColorText (des, new Color (1f, 1f, 1f, 1f));
		} else {
			icon.SetSprite (spriteNamesOff[index]);
			des_TC.Text = Common.ColorText (des, new Color (0.5f,0.5f,0.5f,1f));
		}
		name_TC.Text = Common.ColorText (name, new Color (1f, 1f, 1f, 1f));
		name_TC.gameObject.SetActive (false);

		// Keeps the current width and changes only the height.
		bg.dimensions = new Vector2 (bg.dimensions.x, GetHeight ());
	}

	public float GetHeight() {
		// The fixed paddings add up to 8 + 3.5 + 10 + 8 = 29.5, plus the name and description text
		// heights.
		return PADDING + PADDING2 + Common.GetAccurateBoundHeight(name_TC.textmesh) + PADDING3 + Common.GetAccurateBoundHeight(des_TC.textmesh) + PADDING;
	}
}
