/*
 * Marks enemies with a timed status when any of eight listed monsters hits them with attack type 4
 * or 2 while an element condition holds. The status rewards those monsters with a cooldown cut
 * when the marked enemy dies after a hit. FallenHalos_PS collects qualifying enemies during damage
 * calculation and adds a FallenHalosStatus to each one at the end of the whole round, before the
 * new round starts. The status lasts three end-rounds and clears its attacked flag each round. It
 * saves as the tag 142 followed by its remaining turns.
 */
using System.Collections.Generic;
using UnityEngine;

public class FallenHalos_PS : PartySkill
{
    SC_NumElementAte _skillCondition;
    PlayerMonsterInstance[] _targetAttacker = new PlayerMonsterInstance[0];
    List<EnemyInstance> _enemyInstanceToAdd = new List<EnemyInstance>();
    protected override void _Activate()
    {
        // The condition is activated once here and is then checked through IsValid on each
        // qualifying hit.
        this._skillCondition = new SC_NumElementAte(0, true, false, false, true, false, 6);
        this._skillCondition.Activate(null, null);
        this.SkillInstance.alterToEnemyDamageEvent += this.AlterToEnemyDamageFunc;
        this.SkillInstance.endWholeRoundEvent_BeforeNewRoundStart += EndWholeRoundFunc;
        // The listed monsters are resolved once, at activation.
        this._targetAttacker = new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[8] {2082,2083,2084,2085,2086,2087,2088,2089 }).Value;
    }

    public override void DeActivate()
    {
        this.SkillInstance.alterToEnemyDamageEvent -= this.AlterToEnemyDamageFunc;
        this.SkillInstance.endWholeRoundEvent_BeforeNewRoundStart -= EndWholeRoundFunc;
        this._skillCondition.DeActivate();
    }

    private void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, ref int elemet, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType)
    {
        // Test calls are ignored, so only real hits collect enemies. The damage value itself is
        // never changed.
        if (attacker != null && System.Array.IndexOf(_targetAttacker, attacker) != -1 && !isTesting)
        {
            if (AttackType.IsAttackType(4, attackType) || AttackType.IsAttackType(2, attackType))
            {
                if (this._skillCondition.IsValid())
                {
                    // An enemy already carrying any status with grouping 142, the grouping
                    // FallenHalosStatus sets, is skipped, so the mark does not stack.
                    for (int i = 0; i < enemyInstance.myStatusCounter; i++)
                    {
                        if (ArrayLib.HaveMutualElement(enemyInstance.myStatus[i].grouping, new int[1] { 142 }))
                        {
                            return;
                        }
                    }

                    // Several hits on one enemy in the same round still add only one status.
                    if (!this._enemyInstanceToAdd.Contains(enemyInstance))
                    {
                        this._enemyInstanceToAdd.Add(enemyInstance);
                    }
                }
            }
        }
    }

    private void EndWholeRoundFunc()
    {
        foreach (var e in this._enemyInstanceToAdd)
        {
            EnemyStatus.AddToSingle(e, new FallenHalosStatus());
        }
        // The list is replaced after each round, so every round starts with no pending enemies.
        this._enemyInstanceToAdd = new List<EnemyInstance>();
    }
}

public class FallenHalosStatus : EnemyStatus
{
    EnemyInstance _enemyInstance;
    bool isAttacked = false;
    PlayerMonsterInstance[] _targetAttacker = new PlayerMonsterInstance[0];
    List<PlayerMonsterInstance> _attackedAttacker = new List<PlayerMonsterInstance>();
    public FallenHalosStatus()
    {
        // A new mark lasts three end-rounds.
        this.turnLeft = 3;
    }

    public FallenHalosStatus(int[] saveArray, ref int saveArrayCounter)
    {
        // Reads the remaining-turns value that Save writes after its 142 tag.
        this.turnLeft = saveArray[saveArrayCounter++];
    }

    public override void Activate(EnemyInstance enemyInstance)
    {
        this.grouping = new int[1] { 142 };
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.useBasicActiveSkill));
        this.iconIndex = IconIndex.ICON408;
        this._targetAttacker = new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[8] { 2082, 2083, 2084, 2085, 2086, 2087, 2088, 2089 }).Value;
        // Every instance subscribes its own damage handler and its own death handler on the marked
        // enemy. DeActivate removes both.
        SkillInstance.alterToEnemyDamageEvent += AlterToEnemyDamageFunc;
        this._enemyInstance = enemyInstance;
        if(this._enemyInstance != null)
        {
            this._enemyInstance.dieEvent += this.DieFunc;
        }
    }
    public override void DeActivate()
    {
        SkillInstance.alterToEnemyDamageEvent -= AlterToEnemyDamageFunc;
        if (this._enemyInstance != null)
        {
            this._enemyInstance.dieEvent -= this.DieFunc;
        }
    }

    public override bool FunctionCalledEachEndRound(EnemyInstance enemyInstance)
    {
        // Starting from 3, the third end-round brings turnLeft to 0; the status then deactivates
        // and returns true.
        this.turnLeft--;
        // Because the flag is cleared each round, the reward in DieFunc needs a hit in the same
        // round as the death.
        isAttacked = false;
        if (this.turnLeft <= 0)
        {
            this.DeActivate();
            return true;
        }

        return false;
    }

    private void DieFunc(EnemyInstance enemyInstance)
    {
        // Each of the listed monsters gets its cooldown reduced by 1, but only if this enemy died,
        // was hit this round and the player has moved.
        if(enemyInstance == this._enemyInstance && this.isAttacked && Puzzle.protectedData.haveMoved)
        {
            foreach (var attacker in this._targetAttacker)
            {
                new SO_ReduceCD(1, PlayerMonsterGetType.SELF).Activate(null, attacker);
            }
           
        }
       
        // The status ends on the enemy's death whether or not the reward was given.
        this.turnLeft = 0;   
        this.DeActivate();
    }
    private void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, ref int elemet, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType)
    {
        // Any player attacker hitting this marked enemy sets the flag here, not only the listed IDs.
        if (attacker != null && !isTesting && enemyInstance == this._enemyInstance)
        {
            if (AttackType.IsAttackType(4, attackType) || AttackType.IsAttackType(2, attackType))
            {
                this.isAttacked = true;
            }
        }
    }
    public override EnemyStatus New()
    {
        return new FallenHalosStatus();
    }

    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        // The tag matches the grouping set in Activate, followed by the remaining turns.
        saveArray[saveArrayCounter++] = 142;
        saveArray[saveArrayCounter++] = this.turnLeft;
      
    }
}
