/// <summary>
/// Registers a block rate for one enemy attribute type with EnemyAttribute on activation and
/// removes it in DeActivate. DeActivate also runs when the gameplay-exit event fires, because
/// _Activate subscribes ExitGame to that event.
/// </summary>
public class BlockEnemeyAttributePS : PartySkill
{
    private EnemyAttributeType _enemyAttributeType;
    private int _blockRate;
    public BlockEnemeyAttributePS(EnemyAttributeType enemyAttributeType, int blockRate)
    {
        this._enemyAttributeType = enemyAttributeType;
        this._blockRate = blockRate;
    }

    protected override void _Activate()
    {
        EnemyAttribute.AddBlockEnemeyAttributeType(this._enemyAttributeType, this._blockRate);
        this.SkillInstance.actualExitGameplayEvent += ExitGame;
    }

    void VictoryFunc(ref bool skipVictoryFlow)
    {
        this.DeActivate();
    }

    void ExitGame()
    {
        this.DeActivate();
    }

    public override void DeActivate()
    {
        EnemyAttribute.RemoveAllBlockEnemeyAttributeType(this._enemyAttributeType, this._blockRate);
    }

}
