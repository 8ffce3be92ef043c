/// <summary>
/// Two pre-emptive enemy abilities, each marking the enemy with a boss icon and acting when the
/// battle zone is entered before handing control back to the player. One switches the passive skill
/// off until SecondDeActivate switches it back on. The other adds a block, using its round value,
/// to each selected player monster.
/// </summary>
public class DisablePassiveSkillEA : PreEmptive_EA
{
	public DisablePassiveSkillEA() { }
	protected override void SecondActivate(EnemyInstance enemyInstance)
	{
		enemyInstance.DisplayBossIcon (IconIndex.ICON084);
	}

	protected override void EnterBattleZoneFunction()
	{
		PassiveSkill2.DeactivatePassiveSkill ();
		ReturnControlToPlayer ();
	}

	protected override void SecondDeActivate()
	{
		PassiveSkill2.ReActivatePassiveSkill ();
	}
}

public class PreEmptive_BlockPlayerSkill : PreEmptive_EA
{
	private readonly GetPlayersObj _getPlayersObj;
	private readonly int _round;

	public PreEmptive_BlockPlayerSkill(GetPlayersObj getPlayersObj = null, int round = 2)
	{
		_getPlayersObj = getPlayersObj;
		_round = round;
	}

	protected override void SecondActivate(EnemyInstance enemyInstance)
	{
		enemyInstance.DisplayBossIcon(IconIndex.ICON102);
	}

	protected override void EnterBattleZoneFunction()
	{
		// Without a getter, every player monster in the level gets the block.
		PlayerMonsterInstance[] players = _getPlayersObj != null ? _getPlayersObj.Value : Labyrinth.LevelPlayerMonster.ToArray();
		for (int i = 0; i < players.Length; i++) {
			players[i].AddBlock(_round, true);
		}
		ReturnControlToPlayer();
	}
}
