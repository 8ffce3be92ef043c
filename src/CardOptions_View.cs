/*
 * Shows a dialog for a card's helper, titled with the helper's name, with one button per option in
 * list order and a cancel button last.
 */
using System;
using System.Collections.Generic;

/// <summary>The options offered for a player's card: one button each, then cancel.</summary>
public class CardOptions_View
{
	public class Option
	{
		public string title;
		public Action action;
		public bool isBlocked;

		public Option(string title, Action action, bool isBlocked, string iconName)
		{
			this.title = title;
			this.action = action;
			this.isBlocked = isBlocked;
		}
	}

	public static void Prompt(Helper helper, Card card, List<Option> options)
	{
		DialogBuilder builder = new DialogBuilder();
		builder.SetTitle(helper.name, 0f, 0f);
		foreach (Option option in options)
		{
			// Each option button closes the dialog before its action runs; a blocked one does
			// nothing when tapped.
			builder.AddButton(option.title, option.action, false, true, 500f, false, 0, option.isBlocked, false, string.Empty);
		}
		builder.AddButton(Locale.t("LABEL_CANCEL"), null, false, true, 500f, false, 0, false, false, string.Empty);
		builder.Show(false, null, false, false, null);
	}
}
