/// <summary>
/// While active, adds a SuckBloodEachTurnEnemyStatus to any enemy whose damage to the player
/// arrives as a negative value outside testing, and plays a sound each time. The status is built
/// from the first party monster, the multiplier, turn count, id, combine limit, level and grouping
/// 658, with RECOVER as its attribute. The skill deactivates itself when gameplay exits or a
/// monster merge or integration starts.
/// </summary>
public class SuckBloodEachTurnBaseOnEnemy_TS : PartySkill
{
    public float _multiplier;
    public int _numOfTurn;
    public int _id;
    public int[] _grouping;
    public int _canCombineNum;
    public int _lv; // just for combining status and this PS can show correctly
    public SuckBloodEachTurnBaseOnEnemy_TS(float multiplier, int numOfTurn, int id, int canCombineNum = -1, int lv = 0)
    {
        this._numOfTurn = numOfTurn;
        this._multiplier = multiplier;
        this._id = id;
        this._grouping = new int[1] { 658 };
        // The defaults of -1 for canCombineNum and 0 for lv are forwarded unchanged to each
        // status.
        this._canCombineNum = canCombineNum;
        this._lv = lv;
    }

    public override void DeActivate()
    {
        this.SkillInstance.alterToPlayerDamage4Event -= this._functionCalledWhenDamagePlayer;
        this.SkillInstance.monsterStartMergeOrIntegrationEvent -= this.ExitGame;
        this.SkillInstance.actualExitGameplayEvent -= this.ExitGame;
        // The three handlers are unsubscribed before the base deactivation runs.
        base.DeActivate();
    }

    protected override void _Activate()
    {
        this.SkillInstance.alterToPlayerDamage4Event += this._functionCalledWhenDamagePlayer;
        this.SkillInstance.actualExitGameplayEvent += this.ExitGame;
        this.SkillInstance.monsterStartMergeOrIntegrationEvent += this.ExitGame;
    }

    void ExitGame()
    {
        this.DeActivate();
    }

    private void _functionCalledWhenDamagePlayer(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
    {
        // Zero or positive damage and damage with no enemy add nothing. The damage value is never
        // changed here.
        if (enemyInstance != null &&
            damage < 0 &&
            !isTesting)
        {
            AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.useBasicActiveSkill));
            EnemyStatus.AddToSingle(enemyInstance, new SuckBloodEachTurnEnemyStatus(Labyrinth.LevelPlayerMonster[0], this._multiplier, this._numOfTurn, this._id, this._canCombineNum, this._lv, SuckBloodEachTurnBaseOnEnemy.SuckingAttribute.RECOVER, this._grouping, false, true));
        }
    }
}
