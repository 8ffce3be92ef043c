using UnityEngine;

/// <summary>A reward of the event shop: its name, its price in score and how many are left.</summary>
public class ScrollMenuOptionSinglePlayerPVEReward : ScrollMenuOption
{
	public TextMesh name_TM;
	public TextMesh price_TM;
	public TextMesh remaining_TM;
	public bool iconTouchEnabled = true;

	public override void Init(object data, bool animate)
	{
		SinglePlayerPVERewardItem reward = (SinglePlayerPVERewardItem)data;
		name_TM.text = reward.name;
		price_TM.text = Common.number(reward.price);
		remaining_TM.text = reward.isInfiniteAmount ? string.Empty : reward.remaining + "/" + reward.total;
	}

	public void SetEnableIconTouch(bool enable)
	{
		iconTouchEnabled = enable;
	}
}
