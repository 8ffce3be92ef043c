/*
 * A list row whose Init casts the bound data to Content and shows that Content's title in
 * title_TM.
 */
using UnityEngine;

/// <summary>A row with a title.</summary>
public class ScrollMenuOptionBasic : ScrollMenuOption
{
	public class Content
	{
		public string title;
		public int iconId;
		public bool isNew;

		public Content(string title, int iconId, bool isNew)
		{
			this.title = title;
			this.iconId = iconId;
			this.isNew = isNew;
		}
	}

	public TextMesh title_TM;

	public override void Init(object data, bool animate)
	{
		// Data of any other type throws an InvalidCastException here.
		title_TM.text = ((Content)data).title;
	}
}
