/*
 * Two party skills turn recovery into offence. RecoverToAttackTS adds a multiple of each selected
 * monster's recover value to its attack, optionally removing that recover. Both entries are keyed
 * by the skill, so DeActivate can remove them. RecoverAttackTS watches player-HP changes, and when
 * a heal would push HP past the maximum, it sends a magic ball between every enemy still predicted
 * alive and the HP bar heart. When a ball lands, PlayEffect deals the overflow times the adjusted
 * multiplier to that enemy. Round-ending block counters rise when a ball is launched and fall when
 * it lands.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecoverToAttackTS : PartySkill
{
    private readonly PlayerMonsterGetType _type;
    private readonly int[] _args;

    protected PlayerMonsterInstance[] availablePlayerMonsterInstance = null;
    protected PlayerMonsterInstance[] oriAvailablePlayerMonsterInstance = null;

    private OBDEZA.MFloatParam _e_increaseMultiplier = new OBDEZA.MFloatParam();
    private OBDEZA.MBoolParam _e_deductRecover = new OBDEZA.MBoolParam(false);
    public RecoverToAttackTS(PlayerMonsterGetType type, int[] args, float increaseMultiplier, bool deductRecover = false)
    {
        this._type = type;
        this._args = args;
        this._increaseMultiplier = increaseMultiplier;
        this._deductRecover = deductRecover;
    }
    private float _increaseMultiplier
    {
        get
        {
            return this._e_increaseMultiplier.Value;
        }
        set
        {
            this._e_increaseMultiplier.Value = value;
        }
    }
    private bool _deductRecover
    {
        get
        {
            return this._e_deductRecover.Value;
        }
        set
        {

            this._e_deductRecover.Value = value;
        }
    }

    /// <summary>
    /// The given monster is passed as the third argument of GetPlayerMonstersByType; _Activate
    /// passes null.
    /// </summary>
    protected void Set(PlayerMonsterInstance playerMonsterInstance)
    {
        this.availablePlayerMonsterInstance = SkillInstance.GetPlayerMonstersByType(this._type, this._args, playerMonsterInstance);
    }
    protected void SetOri(PlayerMonsterInstance playerMonsterInstance)
    {
        this.oriAvailablePlayerMonsterInstance = SkillInstance.GetPlayerMonstersByType(this._type, this._args, playerMonsterInstance);
    }

    protected override void _Activate()
    {
        this.Set(null);
        this.SetOri(null);
        // Each entry holds the recover value read before this skill adds its own entries. For
        // example, recover 200 with multiplier 0.5 and deductRecover adds -200 to recover and +100
        // to attack.
        OBDEZA.MFloatParam[] oriRecoverArray = new OBDEZA.MFloatParam[Labyrinth.LevelPlayerMonster.Count];
        for (int i = 0; i < this.availablePlayerMonsterInstance.Length; i++)
        {
            oriRecoverArray[i] = new OBDEZA.MFloatParam();
            oriRecoverArray[i].Value = this.availablePlayerMonsterInstance[i].mData.mRecoverManager.GetIgnoringAbsValKeyValue();
            if (this._deductRecover)
            {
                this.availablePlayerMonsterInstance[i].mData.mRecoverManager.Add(-oriRecoverArray[i].Value, this);
            }

            // The attack bonus comes from the value captured above, so later changes to recover do
            // not update it.
            this.availablePlayerMonsterInstance[i].mData.mAttackManager.Add(oriRecoverArray[i].Value * this._increaseMultiplier, this);
        }
    }

    public override void DeActivate()
    {
        // Entries are removed by key, so the amounts added in _Activate do not need to be stored.
        for (int i = 0; i < this.availablePlayerMonsterInstance.Length; i++)
        {
            if (this._deductRecover)
            {
                this.availablePlayerMonsterInstance[i].mData.mRecoverManager.Remove(this);
            }
            this.availablePlayerMonsterInstance[i].mData.mAttackManager.Remove(this);
        }
    }
}

public class RecoverAttackTS : PartySkill 
{
    /// <summary>
    /// This selects the damage path in PlayEffect: Hurt when true, Hurt2 when false.
    /// </summary>
    public bool _considerOtherSkill;
    /// <summary>
    /// Disable and Enable pause and resume the handler without touching the event subscription.
    /// </summary>
    private bool isEnabled = false;

    private OBDEZA.MFloatParam _e_multiplier = new OBDEZA.MFloatParam();

    private OBDEZA.MFloatParam _e_adjustedMultiplier = new OBDEZA.MFloatParam();
    /// <summary>
    /// Holds the time of the last hit effect, which limits spawning to one every 0.25 s.
    /// </summary>
    private OBDEZA.MFloatParam _elastInitTime = new OBDEZA.MFloatParam();
    public RecoverAttackTS(float multiplier, bool considerOtherSkill)
    {
        this._multiplier = multiplier;
        this._considerOtherSkill = considerOtherSkill;
    }
    private float _multiplier
    {
        get
        {
            return this._e_multiplier.Value;
        }
        set
        {
            this._e_multiplier.Value = value;
        }
    }

    public float _adjustedMultiplier
    {
        get
        {
            return this._e_adjustedMultiplier.Value;
        }
        set
        {
            this._e_adjustedMultiplier.Value = value;
        }
    }

    private float lastInitTime 
    {
        get
        {
            return this._elastInitTime.Value;
        }
        set
        {
            this._elastInitTime.Value = value;
        }
    }

    public void Disable()
    {
        this.isEnabled = false;
    }

    public void Enable()
    {
        this.isEnabled = true;
    }

    protected override void _Activate()
    {
        this.isEnabled = true;
        // The multiplier scales with the number of activated monsters; for example, 0.5 with 2
        // monsters gives 1.0.
        this._adjustedMultiplier = this._multiplier * this._numActivatedMonsters;
        // Removing before adding keeps the handler subscribed once even if _Activate runs twice.
        this.SkillInstance.getAlterPlayerHPEvent -= this.GetAlterPlayerHPFunc;
        this.SkillInstance.getAlterPlayerHPEvent += this.GetAlterPlayerHPFunc;
    }

    public override void DeActivate()
    {
        this.isEnabled = false;
        this.SkillInstance.getAlterPlayerHPEvent -= this.GetAlterPlayerHPFunc;
    }

    void GetAlterPlayerHPFunc(float magnitude)
    {
        if (!this.isEnabled)
            return;

        // The overflow must exceed the maximum by more than 0.99. With current HP 950 and max
        // 1000, a heal of 60 gives 1010 > 1000.99, an overflow of 10, and 10 damage per living
        // enemy at an adjusted multiplier of 1.0. A heal of 50 does nothing.
        if (magnitude + PlayerData.instance.mCurrentHP > PlayerData.instance.mMaxHP + 0.99f)
        {
            for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
            {
                if (Labyrinth.BattleZoneEnemy[i].predictHP > 0f)
                {
                    // Only one hit effect spawns per 0.25 s, even when several enemies get a ball
                    // from the same heal.
                    if (Time.time - this.lastInitTime > 0.25f)
                    {
                        Object.Destroy(Object.Instantiate(BriviriaParticleBank.instance.HitEffectForPlayer,
                        new Vector3(0.2f, Labyrinth.oHPBarPos.y, -3.7f), Quaternion.identity), 0.605f);
                        this.lastInitTime = Time.time;
                    }
                    MagicBall magicBall = BriviriaParticleBank.instance.GetMagicBall(6);
                    magicBall.InitForUnDeadBoss(GUILib.cameraPosToGUICameraPos(Labyrinth.BattleZoneEnemy[i].effectPos), Labyrinth.newHPBar.heartIconT.position, 0.35f);
                    // During a puzzle round, the end of the whole round is held until the ball
                    // lands; otherwise the GUI buttons are disabled until then.
                    if (Puzzle.duringPuzzleRound)
                    {
                        Labyrinth.blockEndWholeRoundCounter++;
                    }
                    else
                    {
                        GUILibObject.DisableGUIButton();
                    }

                    magicBall.theFunction = this.PlayEffect;
                    // Damage is fixed at launch from the HP values at that moment, not recomputed
                    // when the ball lands.
                    magicBall.theValuePassedToEndFunction = new AttackObj((magnitude + PlayerData.instance.mCurrentHP - PlayerData.instance.mMaxHP) * _adjustedMultiplier, Labyrinth.BattleZoneEnemy[i]);

                    // The flag records the increment so that PlayEffect lowers the player-round
                    // counter only when it was raised.
                    if (Puzzle.duringPlayerRound)
                    {
                        Labyrinth.blockEndPlayerRoundCounter++;
                        ((AttackObj)magicBall.theValuePassedToEndFunction).addedBlockPlayerRoundCounter = true;
                    }
                }
            }
        }
    }

    public void PlayEffect(object j)
    {
        AttackObj attackObj = (AttackObj)j;
        EnemyInstance enemy = attackObj.enemyInstance;
        // The true path passes Hurt's result to DoSingleAttackPredit, while the false path passes
        // the raw damage after Hurt2.
        if (this._considerOtherSkill)
        {
            float damage = attackObj.attackValue;
            Labyrinth.DoSingleAttackPredit(enemy.Hurt(damage, 0, null, true, null, true, true, true, true, 268435464, true), enemy);
        }
        else
        {
            float damage = attackObj.attackValue;
            enemy.Hurt2( damage,
                                        damage,  0, BriviriaParticleBank.instance.physicEffect_go, true, null, 268435464, true);
            Labyrinth.DoSingleAttackPredit(damage, enemy);
        }

        AudioController.sfx.Play(Sound1.instance.middleAttackEffect[1]);
        if (attackObj.addedBlockPlayerRoundCounter)
        {
            Labyrinth.blockEndPlayerRoundCounter--;
        }

        // Whether the whole-round counter is lowered depends on the puzzle-round state at landing
        // time. The buttons come back unless the hit enemy is at 0 HP or below and no other enemy
        // remains.
        if (Puzzle.duringPuzzleRound)
        {
            Labyrinth.blockEndWholeRoundCounter--;
        }
        else if (enemy.mData.mCurrentHP > 0 || Labyrinth.BattleZoneEnemy.Count > 1 || Labyrinth.BattleZoneEnemy.Count == 1 && Labyrinth.BattleZoneEnemy[0] != enemy)
        {
            GUILibObject.EnableGUIButton();
        }

        // An enemy flagged as waiting to die starts its death coroutine with an argument of 1.
        if (enemy.waitingToDie)
        {
            CoroutineControl.instance.StartCoroutine(enemy.Die(1f));
        }
    }

    /// <summary>
    /// Carries one ball's damage, its target enemy and whether the player-round counter was raised
    /// for it.
    /// </summary>
    public class AttackObj
    {
        public float attackValue;

        public bool addedBlockPlayerRoundCounter;
        public EnemyInstance enemyInstance;
        public AttackObj(float attackValue, EnemyInstance enemyInstance)
        {
            this.attackValue = attackValue;
            this.enemyInstance = enemyInstance;
        }
    }
}
