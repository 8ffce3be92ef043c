namespace GameJSON
{
	/// <summary>The pve/reward/list reply: the player's event score and the rewards on offer.</summary>
	public class SinglePlayerPVERewardList : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public int currentScore;
			public SinglePlayerPVEReward[] rewardList;
		}
	}
}
