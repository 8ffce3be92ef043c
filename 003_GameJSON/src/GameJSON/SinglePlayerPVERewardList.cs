namespace GameJSON
{
	/// <summary>The pve/reward/list reply: the player's event score and the rewards on offer.</summary>
	public class SinglePlayerPVERewardList
	{
		public Data data;
		public string error_message;

		public class Data
		{
			public int currentScore;
			public SinglePlayerPVEReward[] rewardList;
		}
	}
}
