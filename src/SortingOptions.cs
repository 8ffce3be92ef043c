using System;
using System.Collections.Generic;

/// <summary>The sort dialog of a list: one button for each order, then cancel.</summary>
public class SortingOptions
{
	public class Option
	{
		public string title;
		public Action action;
		public float delay;

		public Option(string title, Action action, float delay)
		{
			this.title = title;
			this.action = action;
			this.delay = delay;
		}
	}

	private static List<Option> _options = new List<Option>();

	public static void Setup(List<Option> options)
	{
		_options = options;
	}

	/// <summary>Choosing an order runs its action, then onConfirm; cancel runs onCancel.</summary>
	public static void Prompt(bool showFilter, Action onConfirm, Action onCancel, FilterObject.Type filterType)
	{
		DialogBuilder builder = new DialogBuilder();
		builder.SetTitle(Locale.t("LABEL_SORT"), 0f, 0f);
		foreach (Option option in _options)
		{
			Option chosen = option;
			builder.AddButton(chosen.title, () =>
			{
				chosen.action();
				onConfirm();
			}, false, true, 500f, false, 0, false, false, string.Empty);
		}
		builder.AddButton(Locale.t("LABEL_CANCEL"), onCancel, false, true, 500f, false, 0, false, false, string.Empty);
		builder.Show(false, null, false, false, null);
	}
}
