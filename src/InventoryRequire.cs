using System;

/// <summary>Says that the inventory is full; OK goes on with onDone.</summary>
public class InventoryRequire
{
	public InventoryRequire(Action onDone)
	{
		DialogBuilder builder = new DialogBuilder();
		builder.SetMessage(Locale.t("DIALOG_INVENTORY_FULL"), 0f, 0f);
		builder.AddButton(Locale.t("LABEL_OK"), onDone, false, true, 500f, false, 0, false, false, string.Empty);
		builder.Show(false, null, false, false, null);
	}
}
