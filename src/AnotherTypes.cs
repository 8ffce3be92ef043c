/*
 * Defines skills for a puzzle battle. Active skills, used by a player monster, do one of four
 * things: open a dialog to pick a teammate whose cooldowns are cleared, add a timed status to the
 * level through SkillInstance.lab.AddStatus, charge the turn conditions of the leader and helper
 * passive skills, or damage all enemies in proportion to team members of a race, with optional
 * healing. A status hooks SkillInstance events and bumps Puzzle counters in Activate and undoes
 * each step in DeActivate, so the two must pair. Several effects run in coroutines on
 * CoroutineControl with delays, so they land after Activate has returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using OBDEZA;
using I2.Loc;
using FFE;
using BomberBlast.MonsterTable;

//Reset

public class ResetActiveSkill : ActiveSkill
{
    /// <summary>
    /// One tap handler per team slot, rebuilt on each Activate; the clone at slot i gets handler i,
    /// which records i, hides the dialog and then resets that monster's cooldowns.
    /// </summary>
    Action[] returnIndexDelegate;
    /// <summary>
    /// Index of the tapped monster, read by ResetAS; stays -1 until a handler runs.
    /// </summary>
    int selectedIndex = -1;

    public override void Activate(PlayerMonsterInstance playerMonsterInstance)
    {
        // The six handlers cover team slots 0 to 5 and differ only in the index they store before
        // calling ResetAS.
        returnIndexDelegate = new Action[]
        {
            delegate ()
            {
                selectedIndex = 0;
                DialogBuilder.Hide();
                ResetAS();
            },
            delegate ()
            {
                selectedIndex = 1;
                DialogBuilder.Hide();
                ResetAS();
            },
            delegate ()
            {
                selectedIndex = 2;
                DialogBuilder.Hide();
                ResetAS();
            },
            delegate ()
            {
                selectedIndex = 3;
                DialogBuilder.Hide();
                ResetAS();
            },
            delegate ()
            {
                selectedIndex = 4;
                DialogBuilder.Hide();
                ResetAS();
            },
            delegate ()
            {
                selectedIndex = 5;
                DialogBuilder.Hide();
                ResetAS();
            }
        };
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.useBasicActiveSkill));
        // Clones follow the order of LevelPlayerMonster, so clone i stands for slot i and lines up
        // with handler i.
        Transform[] targets = new Transform[Labyrinth.LevelPlayerMonster.Count];
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i] = UnityEngine.Object.Instantiate(Labyrinth.LevelPlayerMonster[i].playerMonsterR.transform);
            targets[i].localScale *= 120f;
            // The user itself, and any monster whose cooldowns are all zero, is shown grey
            // (100/255, about 0.39 per channel) and gets no Button, so it cannot be chosen. The
            // grey is applied to a new Material built from the renderer's, which leaves the source
            // material's color unchanged.
            if (Labyrinth.LevelPlayerMonster[i].IsAllCDZero() || Labyrinth.LevelPlayerMonster[i] == playerMonsterInstance)
            {
                Material lockMat = new Material(Labyrinth.LevelPlayerMonster[i].playerMonsterR.material);
                lockMat.shader = ShaderLib.instance.shapeShader;
                lockMat.color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f);
                targets[i].GetComponent<Renderer>().material = lockMat;
            }
            else
            {
                targets[i].gameObject.AddComponent<Button>().onTap = returnIndexDelegate[i];
                targets[i].gameObject.AddComponent<BoxCollider>();
            }
        }
        SubDialogObject.AddText("sdkjfhskdf hlkjsdfh lksafkladh kshadf klshfkjshfklshf kjlsdhfksf kds", 1.5f, 1.1f, -1);
        SubDialogObject.AddYSpace(20f);
        SubDialogObject.AddGO(targets, 5f);
        SubDialogObject.AddYSpace(10f);
        DialogBuilder dialogBuilder = new DialogBuilder();
        // The collected text, spacing and clones become one vertical sub-view of a new dialog;
        // GetResultAndClear hands over what AddText, AddYSpace and AddGO gathered.
        dialogBuilder.AddLinearSubView_V(SubDialogObject.GetResultAndClear(true, 0f, 0f, 0f, null).gameObject, null, false, true, true, null, false);
        dialogBuilder.Show(false, null, false, false, null);
    }
    /// <summary>
    /// Usable when at least one team monster, the user included, has some cooldown that is not
    /// zero; the loop returns on the first such monster.
    /// </summary>
    public override bool CheckCanUse()
    {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (!Labyrinth.LevelPlayerMonster[i].IsAllCDZero())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Runs from a tap handler right after it sets selectedIndex and hides the dialog, so the index
    /// always names the tapped slot.
    /// </summary>
    void ResetAS()
    {
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.mitigateDefenceEachRound));
        Labyrinth.LevelPlayerMonster[selectedIndex].MakeCDZeroWithEffect(false);
    }
}


public class IncreaseType3PassiveSkillMaxAttack : PlayerStatusActiveSkill
{
    readonly int _increaseNum;
    /// <summary>
    /// Stores the settings; the status built from them in Activate does the actual work.
    /// </summary>
    public IncreaseType3PassiveSkillMaxAttack(int increaseNum, int numOfTurn, int id, int canCombineNum = 0)
    {
        _increaseNum = increaseNum;
        _numOfTurn = numOfTurn;
        _id = id;
        // Group 37 here, while the V2 variant uses 37 plus its element, e.g. element 3 gives 40.
        _grouping = new int[] { 37 };
        _canCombineNum = canCombineNum;
    }
    public override void Activate(PlayerMonsterInstance playerMonsterInstance)
    {
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.useBasicActiveSkill));
        SkillInstance.lab.AddStatus(new IncreaseType3PassiveSkillMaxAttackStatus(playerMonsterInstance, _increaseNum, _numOfTurn, _id, _canCombineNum));
    }
}

public class IncreaseType3PassiveSkillMaxAttackV2 : PlayerStatusActiveSkill
{
    readonly int _increaseNum;
    public int _element;
    public IncreaseType3PassiveSkillMaxAttackV2(int element, int increaseNum, int numOfTurn, int id, int canCombineNum = 0)
    {
        _increaseNum = increaseNum;
        _numOfTurn = numOfTurn;
        _id = id;
        _grouping = new int[] { 37 + element };
        _canCombineNum = canCombineNum;
        _element = element;
    }

    /// <summary>
    /// Usable only when both the leader and the helper passive skill are
    /// AddElementAttackBaseOnNumGemAte_PS with this skill's element and each has eaten at least
    /// _numEatenUntilMax gems. Example: leader at 10 of 10 and helper at 9 of 10 returns false.
    /// </summary>
    public override bool CheckCanUse()
    {
        AddElementAttackBaseOnNumGemAte_PS leaderPS = null;
        AddElementAttackBaseOnNumGemAte_PS helperPS = null;
        if (Labyrinth.leaderPassiveSkill != null && Labyrinth.leaderPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS
            && ((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.leaderPassiveSkill)._element == _element)
        {
            leaderPS = (AddElementAttackBaseOnNumGemAte_PS)Labyrinth.leaderPassiveSkill;
        }
        if (Labyrinth.helperPassiveSkill != null && Labyrinth.helperPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS
            && ((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.helperPassiveSkill)._element == _element)
        {
            helperPS = (AddElementAttackBaseOnNumGemAte_PS)Labyrinth.helperPassiveSkill;
        }

        // A missing passive, or one of another type or element, leaves its variable null and fails
        // here.
        if (leaderPS == null || helperPS == null)
            return false;
        if (leaderPS.totalNumGemAte < leaderPS._numEatenUntilMax)
            return false;
        if (helperPS.totalNumGemAte < helperPS._numEatenUntilMax)
            return false;

        return true;
    }
    public override void Activate(PlayerMonsterInstance playerMonsterInstance)
    {
        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.useBasicActiveSkill));
        SkillInstance.lab.AddStatus(new IncreaseType3PassiveSkillMaxAttackV2Status(_element, _increaseNum, _numOfTurn, _id, _canCombineNum, playerMonsterInstance));
    }
}

public class FreeMoveGem_StatusAS : PlayerStatusActiveSkill
{
    /// <summary>
    /// The type value is kept in an MIntParam and read and written through the _type property.
    /// </summary>
    private OBDEZA.MIntParam _e_type = new OBDEZA.MIntParam();
    private FloatInterface _overrideNumOfTurn;
    public FreeMoveGem_StatusAS(int numOfTurn, int id, int type = 0, FloatInterface overrideNumOfTurn = null)
    {
        _numOfTurn = numOfTurn;
        _id = id;
        _grouping = new int[] { 49 };
        _type = type;
        _overrideNumOfTurn = overrideNumOfTurn;

    }
    private int _type { get => _e_type.Value; set => _e_type.Value = value; }

    public override void Activate(PlayerMonsterInstance playerMonsterInstance)
    {
        // CheckCanUse is checked again here; when it fails, no sound plays and no status is added.
        if (!CheckCanUse())
            return;

        AudioController.sfx.Play(Sound1.instance.LoadSound1(Sound1.Sound1AudioClip.useBasicActiveSkill));
        SkillInstance.lab.AddStatus(new FreeMoveGem_Status(playerMonsterInstance, _numOfTurn, _id, _type,_overrideNumOfTurn));
    }
}

public class FreeMoveGem_Status : PlayerStatus
{
    private OBDEZA.MIntParam _e_type = new OBDEZA.MIntParam();
    SkillOutcome _skillOutcome;
    private FloatInterface _overrideNumOfTurn;
    public FreeMoveGem_Status(PlayerMonsterInstance playerMonsterInstance, int numOfTurn, int id, int type, FloatInterface overrideNumOfTurn)
    {
        _playerMonsterInstance = playerMonsterInstance;
        turnLeft = numOfTurn;
        this.id = id;
        _type = type;
        _overrideNumOfTurn = overrideNumOfTurn;
    }
    /// <summary>
    /// Restores from a save array in the order Save writes after its leading 50: monster array
    /// index, turns left, id, type. _overrideNumOfTurn stays null on this path, so Activate keeps
    /// the restored turnLeft.
    /// </summary>
    public FreeMoveGem_Status(int[] saveArray, ref int saveArrayCounter)
    {
        _playerMonsterInstance = Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]];
        turnLeft = saveArray[saveArrayCounter++];
        id = saveArray[saveArrayCounter++];
        _type = saveArray[saveArrayCounter++];

    }
    private int _type { get => _e_type.Value; set => _e_type.Value = value; }
    public override void Activate()
    {
        // An override replaces the turn count at activation, truncated toward zero, e.g. 2.7
        // becomes 2.
        if (_overrideNumOfTurn != null)
        {
            turnLeft = (int)_overrideNumOfTurn.Value;
        }
        iconIndex = IconIndex.ICON152;
        grouping = new int[] { 49 };
        Labyrinth.instance.SetFreeToMoveWithinTime(this, true);
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        SkillInstance.startMoveGemEvent += StartMoveGemFunc;
        SkillInstance.fingerUpEvent += FingerUpFunc;
        // blockExtraRound is a counter, incremented here and decremented in DeActivate;
        // haveFreeMoveGem_Status is a plain flag that DeActivate sets to false.
        Puzzle.blockExtraRound++;
        Puzzle.haveFreeMoveGem_Status = true;
        // Types 1 and 2 add an SO_IncreaseAbility for element 1 monsters, with factor 1.5 or 1.8
        // respectively, and switch the icon to ICON257. Any other type adds no outcome and keeps
        // ICON152.
        switch (_type)
        {
            case 1:
                _skillOutcome = new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 1.5f, 1f, 1f, null, -1, 0,
                    false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0);
                iconIndex = IconIndex.ICON257;
                break;
            case 2:
                _skillOutcome = new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 1.8f, 1f, 1f, null, -1, 0,
                 false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0);
                iconIndex = IconIndex.ICON257;
                break;
        }

        if (_skillOutcome != null)
            _skillOutcome.Activate(null, _playerMonsterInstance);
    }
    /// <summary>
    /// Reverses each step of Activate and also removes the top-part block, which is still set if a
    /// gem drag was in progress.
    /// </summary>
    public override void DeActivate()
    {
        Labyrinth.instance.SetFreeToMoveWithinTime(this, false);
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        SkillInstance.startMoveGemEvent -= StartMoveGemFunc;
        SkillInstance.fingerUpEvent -= FingerUpFunc;
        Puzzle.blockExtraRound--;
        SkillInstance.RemoveTopPartBlock(this);
        if (_skillOutcome != null)
            _skillOutcome.DeActivate();
        Puzzle.haveFreeMoveGem_Status = false;
    }
    /// <summary>
    /// The top part stays blocked while a gem is being moved; finger-up and the end of a whole
    /// round release it.
    /// </summary>
    void StartMoveGemFunc()
    {
        SkillInstance.AddTopPartBlock(this);
    }
    void FingerUpFunc()
    {
        SkillInstance.RemoveTopPartBlock(this);
    }
    /// <summary>
    /// Free movement is switched on again at the end of every whole round.
    /// </summary>
    void EndWholeRoundFunc()
    {
        Labyrinth.instance.SetFreeToMoveWithinTime(this, true);
        SkillInstance.RemoveTopPartBlock(this);
    }
    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        // A leading 50 is written before the fields; the restoring constructor reads from the
        // monster index onward.
        saveArray[saveArrayCounter++] = 50;
        saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
        saveArray[saveArrayCounter++] = turnLeft;
        saveArray[saveArrayCounter++] = id;
        saveArray[saveArrayCounter++] = _type;
    }
}


/// <summary>
/// Adds turns to the type-1 skill conditions of the leader and helper passive skills when those are
/// GenericPS.
/// </summary>
public class ChargeLeaderSkill : ActiveSkill
{
    int _num;
    bool _self;
    bool _chargeLeader = false;
    bool _chargeHelper = false;
    public ChargeLeaderSkill(int num, bool self = true)
    {
        _num = num;
        _self = self;
    }
    public override void Activate(PlayerMonsterInstance playerMonster)
    {
        // With _self true, both passives are charged whatever monster uses the skill. Otherwise
        // only the leader's is charged when the user is slot 0, or only the helper's when it is
        // the last slot. The flags are fields and are not cleared here.
        if (_self)
        {
            _chargeLeader = true;
            _chargeHelper = true;
        }
        else if (playerMonster == Labyrinth.LevelPlayerMonster[0])
        {
            _chargeLeader = true;
        }
        else if (playerMonster == Labyrinth.LevelPlayerMonster[Labyrinth.LevelPlayerMonster.Count - 1])
        {
            _chargeHelper = true;
        }
        // The type is compared exactly, so a class derived from GenericPS does not match.
        if (_chargeLeader && Labyrinth.leaderPassiveSkill != null && Labyrinth.leaderPassiveSkill.GetType() == typeof(GenericPS))
        {
            SkillCondition[] leaderArray = ((GenericPS)Labyrinth.leaderPassiveSkill)._skillCondition;
            for (int i = 0; i < leaderArray.Length; i++)
            {
                // Each type-1 condition gets its own delayed charge and its own effect at the
                // leader's position; AddRound casts it to SC_NumTurnPassed_M.
                if (leaderArray[i] != null && leaderArray[i].type == 1)
                {
                    CoroutineControl.instance.StartCoroutine(AddRound(leaderArray[i]));
                    InitEffect(Labyrinth.LevelPlayerMonster[0]);
                }
            }
        }
        if (_chargeHelper && Labyrinth.helperPassiveSkill != null && Labyrinth.helperPassiveSkill.GetType() == typeof(GenericPS))
        {
            SkillCondition[] helperArray = ((GenericPS)Labyrinth.helperPassiveSkill)._skillCondition;
            for (int i = 0; i < helperArray.Length; i++)
            {
                if (helperArray[i] != null && helperArray[i].type == 1)
                {
                    CoroutineControl.instance.StartCoroutine(AddRound(helperArray[i]));
                    InitEffect(Labyrinth.LevelPlayerMonster[Labyrinth.LevelPlayerMonster.Count - 1]);
                }
            }
        }
        CoroutineControl.instance.StartCoroutine(Save());
    }

    void InitEffect(PlayerMonsterInstance playerMonsterInstance)
    {
        // Spawned one unit closer to the camera on z, tinted by the monster's element, and
        // destroyed after 1.5 seconds.
        GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("SkillEffect/ChargeLeaderSkillEffect"), playerMonsterInstance.myT.position + new Vector3(0, 0, -1), Quaternion.identity) as GameObject;
        Color effectColor = new Color(1, 1, 1, 1);
        // Elements 1 to 5 get their own tint; any other element keeps white.
        switch (playerMonsterInstance.mData.mElement)
        {
            case 1:
                effectColor = new Color(0.7f, 1, 1, 1);
                break;
            case 2:
                effectColor = new Color(1, 0.8f, 0.45f, 1);
                break;
            case 3:
                effectColor = new Color(0.575f, 1, 0.5f, 1);
                break;
            case 4:
                effectColor = new Color(1, 1, 0.5f, 1);
                break;
            case 5:
                effectColor = new Color(1, 0.5f, 1, 1);
                break;
        }
        ParticleSystem[] pss = effect.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in pss)
        {
            ps.startColor = effectColor;
            ps.Play();
        }
        UnityEngine.Object.Destroy(effect, 1.5f);
    }

    /// <summary>
    /// The 1.2 second wait comes after the 0.7 second charges, so the save already includes them.
    /// </summary>
    IEnumerator Save()
    {
        yield return new WaitForSeconds(1.2f);
        RestoreGameplay.SaveGame(false);
    }

    IEnumerator AddRound(SkillCondition _skillCondition)
    {
        yield return new WaitForSeconds(0.7f);
        ((SC_NumTurnPassed_M)_skillCondition).Charge(_num);
    }
}


/// <summary>
/// Damages all enemies by a base amount times the number of team members of one race, with optional
/// healing from a damage event.
/// </summary>
public class RaceDamageAndRecover : ActiveSkill
{
    private readonly int _race;
    private float _damage;
    private bool _considerDefence;
    private int countSameRace;
    private float _recover;

    public RaceDamageAndRecover(int race, float damage, bool considerDefence = true, float recover = 0f)
    {
        _damage = damage;
        _considerDefence = considerDefence;
        isAttackSkill = true;
        _recover = recover;
        _race = race;
    }

    public override void Activate(PlayerMonsterInstance playerMonster)
    {
        // Counted once per activation, e.g. 3 members of the race and _damage 100 give 300 damage.
        countSameRace = 0;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
                countSameRace++;

        // Heal is subscribed before the attack runs and unsubscribes itself on its first call, so
        // one damage event per activation is handled.
        SkillInstance.getHurtDamageEvent += Heal;
        CoroutineControl.instance.StartCoroutine(Attack(playerMonster));
    }

    private IEnumerator Attack(PlayerMonsterInstance playerMonster)
    {
        // Waiting zero seconds moves the damage to a later frame, after Activate has returned.
        yield return new WaitForSeconds(0);

        float finalDamge = countSameRace * _damage;
        SkillInstance.lab.DamageAllEnemy(finalDamge, playerMonster.mData.mElement, playerMonster, _considerDefence, false, false, true, 8);
    }


    /// <summary>
    /// Counts enemies with positive current HP no greater than the damage and heals 20 percent of
    /// max player HP for each. Example: two such enemies and max HP 5000 give 2000. _recover only
    /// decides whether this runs; its size is not used.
    /// </summary>
    void Heal(PlayerMonsterInstance attacker, EnemyInstance enemyInstance, float damage, int element, int attackType)
    {
        if (_recover != 0)
        {
            int count = 0;
            for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
            {
                if (damage >= Labyrinth.BattleZoneEnemy[i].mData.mCurrentHP && Labyrinth.BattleZoneEnemy[i].mData.mCurrentHP > 0)
                    count++;
            }
            Labyrinth.playerHealingDisplayHandler.GetHeal(count * 0.2f * PlayerData.instance.mMaxHP, false, false, false);
            Labyrinth.instance.ApplyEffectToPlayer(count * PlayerData.instance.mMaxHP * 0.2f, false, false);
            CoroutineControl.instance.StartCoroutine(EndHeal());
        }
        // The game is saved on every call, whether or not any healing happened.
        RestoreGameplay.SaveGame();
        SkillInstance.getHurtDamageEvent -= Heal;
    }

    /// <summary>
    /// Hides the healing display half a second after it was shown.
    /// </summary>
    IEnumerator EndHeal()
    {
        yield return new WaitForSeconds(0.5f);
        Labyrinth.playerHealingDisplayHandler.EndDisplay();
    }
}
