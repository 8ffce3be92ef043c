using UnityEngine;

/// <summary>A player's row: the name, and the value the list is sorted by.</summary>
public class ScrollMenuOptionFriend : ScrollMenuOption
{
	public class Content
	{
		public Helper helper;
		public SortType sortType;

		public Content(Helper helper, SortType sortType)
		{
			this.helper = helper;
			this.sortType = sortType;
		}
	}

	public TextMesh name_TM;
	public TextMesh info_TM;

	public override void Init(object data, bool animate)
	{
		Content content = (Content)data;
		name_TM.text = content.helper.name;
		info_TM.text = Common.GetSortingTypeName(content.sortType) + " " + content.helper.SortValue(content.sortType);
	}
}
