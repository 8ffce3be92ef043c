namespace TOS
{
	/// <summary>The menu's sound effects.</summary>
	public enum SfxId
	{
		MENUOPTION_CLICK,
		BACK_PRESS,
		MENUITEM_BLOCK,
		FIREWORK_EXPLODE,
		BASE_ANIMATION_END
	}
}
