/*
 * Builds passive-skill objects from numeric ids and coordinates the leader's and helper's passives
 * stored on Labyrinth. SkillInit_AweakenSkill maps fixed ids to preset combinations of conditions
 * and outcomes, and hands any other id to SkillInit_PassiveSkill3. FeverPassiveSkill parses a
 * comma-separated value string into floats and reads fields by position. DeactivatePassiveSkill
 * and ReActivatePassiveSkill share a nesting counter, so both passives are removed or re-applied
 * only at the outermost call, with max HP recomputed each time. The group-id helpers compare the
 * two sides' passives, looking one level into MultiPassiveSkill arrays, and AlreadyHaveThisGroupID
 * also steps a shared per-group counter.
 */
using UnityEngine;
using System.Collections.Generic;


public abstract partial class PassiveSkill2 : SkillInstance
{
    public int activatePSPriority;
    /// <summary>
    /// Compared across the leader's and helper's passives and used as the index into
    /// activeAndRepeat; AlreadyHaveThisGroupID treats a value equal to 0 as no group.
    /// </summary>
    public GroupId groupId;
    public Type type;
    /// <summary>
    /// Called by ReActivatePassiveSkill with Labyrinth.playerLeader or Labyrinth.playerHelper as
    /// the caster.
    /// </summary>
    public abstract void Activate(PlayerMonsterInstance caster);

    /// <summary>
    /// Returns a new instance on every call, so skills never share state across calls; ids not
    /// matched below fall through to SkillInit_PassiveSkill3.
    /// </summary>
    public static PassiveSkill2 SkillInit_AweakenSkill(int id)
    {
        switch (id)
        {
            // Id 0 yields an EmptyPassiveSkill object rather than null.
            case 0: return new EmptyPassiveSkill();
            case 10001:
                return new CanSurviveWhenHPOverAfterActivatedActiveSkill(0, false, CanSurviveWhenHPOverAfterActivatedActiveSkill.reflectElementType.MONSTER_ELEMENT);
            case 10002:
                    return new GenericPS(new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, new FloatBaseOnNumGemAtePerCombo(1f, 1f, 6f, 5, new int[] { 6 }, true, true, true, 1, false, null, updateIndex: true), null), Type.Default, PassiveSkill2.GroupId.Default, false, id);
            case 10003:// 4CD火命中1.35倍
                return new SelfCriticalHitWithElementAndSkillInCooldown(4, 0.35f, 2f, false);
            case 10004:// 1CD瞬發解靈帶子
                // Two instances of the same class with the second and third arguments swapped, (2,
                // 4) and (4, 2), bundled so both are active together.
                return new MultiPassiveSkill(new PassiveSkill2[] {
                       new AddExtraAttackWhenEraseElementAndSelfAttacked(1, 2, 4),
                       new AddExtraAttackWhenEraseElementAndSelfAttacked(1, 4, 2)
                   });
            case 10005:
                return new MultiPassiveSkill(new PassiveSkill2[] {
                        new IncreaseFixedAttackPS(400, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, new int[] { 5 }, null, GetPlayersOption.None)),
                        new GenericPS(new SO_AlterMoveGemTime(1, GemMoveTimeEvent.GemTimePriority.Level5000, 0, false))
                    });
            case 10006:
                int otherSkillRelatedInt2 = 10006;   // 互相關連的兩技能之RD要一樣
                var applyPoisonPassive = new ApplyPoisonStatusV2ToEnemyWhenAttack(99999, 2, otherSkillRelatedInt2, new SC_NumGemAtePerCombo(5, new int[] { 5 }, true, true, true, 1, false, null, false));
                // abilitySource is handed the applyPoisonPassive instance itself, so both entries
                // of the returned MultiPassiveSkill refer to one shared object rather than copies.
                var abilitySource = new AttackUpIfEnemyHasPoisonStatusV2(4f, new int[] { 319 }, applyPoisonPassive);

                return new MultiPassiveSkill(new PassiveSkill2[] { applyPoisonPassive, abilitySource });

            case 10007:
                return new GenericPS(new SO_ReduceCD(2, PlayerMonsterGetType.SELF, null, _alwaysActive: true, new SkillCondition[] { new SC_NumOfElementTypeAte(checkElement: new int[] { 1, 2, 3, 4, 5, 6 }, 4, true, false, _inCombo: true, _updateIndex: true, _updateIndexAt4: false) }, _alwaysCheck: true, _multiBuff: false, SkillActiviateTime.None));
            case 10008:
                // Both outcomes get identical pairs of six-entry arrays; if one pair is edited
                // without the other, the end-of-wave change and the first-entry change diverge.
                // Cases 10009 and 10018 follow the same pattern with other mappings.
                return new GenericPS(
                    new SO_EndWaveChangeGemElement(new int[6] { 1, 2, 3, 4, 5, 6 }, new int[6] { 3, 4, 1, 4, 4, 2 }, rd: 3, unitReFreshWave: 1),
                    new SO_FirstTimeEnterBattleZoneChangeGemElement(new int[6] { 1, 2, 3, 4, 5, 6 }, new int[6] { 3, 4, 1, 4, 4, 2 }, 3, 3)
                    );
            case 10009:
                return new GenericPS(
                    new SO_EndWaveChangeGemElement(new int[6] { 1, 2, 3, 4, 5, 6 }, new int[6] { 1, 4, 3, 4, 4, 2 }, rd: 1, unitReFreshWave: 1),
                    new SO_FirstTimeEnterBattleZoneChangeGemElement(new int[6] { 1, 2, 3, 4, 5, 6 }, new int[6] { 1, 4, 3, 4, 4, 2 }, 1, 3)
                    );
            case 10010:
                return new GenericPS(new SO_ReduceCD(2, PlayerMonsterGetType.SELF, null, _alwaysActive: true, new SkillCondition[] { new SC_IsEatenAllElementDuringFirstDetect(checkElement: new int[] { 1 }, _alwaysCheck: true, skillAlreadyActivateRestoreExtraAmount: 0) }, _alwaysCheck: true));
            case 10011:
                // Four conditions with counts 1 to 4 on element 6 sit at the same positions as
                // four identical extra-attack outcomes; keep both arrays the same length and order
                // when editing.
                return new GenericPS(
                    new SkillCondition[]
                    { new SC_NumComboElementAte(1, true, true, false, true, false, new int[]{ 6 }),
                      new SC_NumComboElementAte(2, true, true, false, true, false, new int[]{ 6 }),
                      new SC_NumComboElementAte(3, true, true, false, true, false, new int[]{ 6 }),
                      new SC_NumComboElementAte(4, true, true, false, true, false, new int[]{ 6 }),
                    },
                    new SkillOutcome[]
                    { new SO_ExtraAttackV2(-1, 2, true, new GetPlayersObj(PlayerMonsterGetType.SELF), _isRepeatable: true, new IntConst(1),  1),
                      new SO_ExtraAttackV2(-1, 2, true, new GetPlayersObj(PlayerMonsterGetType.SELF), _isRepeatable: true, new IntConst(1),  1),
                      new SO_ExtraAttackV2(-1, 2, true, new GetPlayersObj(PlayerMonsterGetType.SELF), _isRepeatable: true, new IntConst(1),  1),
                      new SO_ExtraAttackV2(-1, 2, true, new GetPlayersObj(PlayerMonsterGetType.SELF), _isRepeatable: true, new IntConst(1),  1),
                    }
                    );
            case 10012:
                return new GenericPS(new SO_ReduceCD(2, PlayerMonsterGetType.SELF, null, true, new SkillCondition[] { new SC_IsEatenAllElementDuringFirstDetect(new int[] { 3 }, true) }, true));

            case 10013:
                return new GenericPS(
                    new SkillCondition[]{
                        new SC_HP(1, true, false, false),
                        new SC_HP(1, false, true, false),
                    },
                    new SkillOutcome[]{
                       new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, 4f),
                       new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, 2f),
                    }
                );
            case 10014:
                // Uses the same two SC_HP conditions as 10013 but in reverse order against the
                // same 4f and 2f outcomes, so the multipliers line up with the opposite condition.
                return new GenericPS(
                    new SkillCondition[]{
                        new SC_HP(1, false, true, false),
                        new SC_HP(1, true, false, false),
                    },
                    new SkillOutcome[]{
                       new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, 4f),
                       new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, 2f),
                    }
                );

            case 10015:
                return new GenericPS(new SkillCondition[] { new SC_UseSkillThisRound(PlayerMonsterGetType.SELF, null, 1, isAnd: true, checkInewashi: false), new SC_NumElementAte(9, true, true, false, _inCombo: true, _updateIndex: false, new int[] { 6 }) },
                                            new SkillOutcome[] { new SO_Element1AlsoActAsElement2_V2(6, 1, 1f),
                                                                     new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, 5f),
                                            }
                );

            case 10016:
                // The single condition slot is left null; the outcome carries its own trigger,
                // SkillActiviateTime.AnyEnemyDie.
                return new GenericPS(
                    new SkillCondition[1],
                    new SkillOutcome[1] { new SO_ReduceCD(3, PlayerMonsterGetType.SELF, null, false, null, _alwaysCheck: false, _multiBuff: false, SkillActiviateTime.AnyEnemyDie) }
                );

            case 10017:
                return new GenericPS(new SkillCondition[] { new SC_HaveAdditionalEffect(1, isAnd: true, updateCount: false) }, new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, 4f, 4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 3) });

            case 10018:
                return new GenericPS(
                    new SO_EndWaveChangeGemElement(new int[6] { 1, 2, 3, 4, 5, 6 }, new int[6] { 4, 4, 4, 1, 3, 2 }, 4, 1, true, 8),
                    new SO_FirstTimeEnterBattleZoneChangeGemElement(new int[6] { 1, 2, 3, 4, 5, 6 }, new int[6] { 4, 4, 4, 1, 3, 2 }, 4, 3)
                );

            case 10019:
                // The first condition slot is null and pairs with a CD reduction triggered on
                // EnterBattleZone, while the second pairs a team race check with a base-value
                // change for the whole team.
                return new GenericPS(
                    new SkillCondition[2] { null, new SC_TeamOnlyHaveRaceElement(_raceNumber: new int[] { 8 }, isRule: false) },
                    _skillOutcome: new SkillOutcome[2] { new SO_ReduceCD(6, PlayerMonsterGetType.SELF, null, false, new SkillCondition[0], false, false, SkillActiviateTime.EnterBattleZone, isUseForPassiveSkill: true), new SO_AmendPMIBaseValue(new GetPlayersObj(PlayerMonsterGetType.WHOLE_TEAM), 500f, 0f, 0f) }
                );
        }
        // Any id not handled above is resolved by SkillInit_PassiveSkill3.
        return SkillInit_PassiveSkill3(id);
    }

    /// <summary>
    /// Cases read fields by position (mostly index 4, some also 0, 1, 2 or 5), so skillValue must
    /// carry at least as many comma fields as the highest index its case reads, or indexing throws;
    /// a null string throws on Split. Example: "3,0,5,0,2,10" gives {3,0,5,0,2,10}, and case 51
    /// then builds a per-combo condition of 2 gems of element 3 with an ability increase of 10 for
    /// race 5.
    /// </summary>
    public static PassiveSkill2 FeverPassiveSkill(int id, string skillValue)
    {
        string[] skillValueSeg = new string[] { };
        skillValueSeg = skillValue.Split(',');
        float[] _valueTmp = new float[skillValueSeg.Length];
        for (int i = 0; i < _valueTmp.Length; i++)
        {
            // Each segment is passed by ref, so the parser may rewrite the array entry in place.
            _valueTmp[i] = MParser.ParseToFloat(ref skillValueSeg[i]);
        }

        switch (id)
        {
            case 49:
                // 恢復技能時間?回合
                return new ReduceTotalCD_PS((int)_valueTmp[4], PlayerMonsterGetType.SELF);
            case 50:
                return new GenericPS(
                    new SkillCondition[1] { new SC_NumGemAte((int)_valueTmp[4], true, true, -1) },
                    new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, _valueTmp[5]) }
                    );
            case 51:
                return new GenericPS(
                    new SkillCondition[1] { new SC_NumGemAtePerCombo((int)_valueTmp[4], new int[] { (int)_valueTmp[0] }, true, true, true, 1, false, null, updateIndex: true) },
                    new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[] { (int)_valueTmp[2] }, _valueTmp[5]) }
                    );
            case 52:
                return new MultiPassiveSkill(new PassiveSkill2[] {
                    new ReduceCD_PS(PlayerMonsterGetType.SELF, null, (int)_valueTmp[4], (int)_valueTmp[4], 1, 1, null, _alwaysActive: true)
                    });
            case 53:
                // Cases 53 and 54 differ only in gem-time priority (Level1000 against Level5000)
                // and in that 53 passes an empty condition slot while 54 uses the outcome-only
                // constructor.
                return new GenericPS(
                    new SkillCondition[1],
                    new SkillOutcome[1] { new SO_AlterMoveGemTime(_valueTmp[4], GemMoveTimeEvent.GemTimePriority.Level1000, 0f) }
                    );
            case 54:
                return new GenericPS(
                    new SkillOutcome[1] { new SO_AlterMoveGemTime(_valueTmp[4], GemMoveTimeEvent.GemTimePriority.Level5000, 0f) }
                    );
            case 55:
                // 不會沉默
                return new ImmuneToSkillLockPassiveSkill();
            case 56:
                return new GenericPS(
                    (SkillCondition)(new SC_PlayerMonsterHasActivatedSkillThisTurn(PlayerMonsterGetType.SELF, null, true)),
                    (SkillOutcome)(new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { (int)_valueTmp[0] }, _valueTmp[4]))
                    );
            case 57:
                // This case sets GroupId.ElementGemExtraPercent explicitly, so the group-id
                // helpers can spot the same effect on both leader and helper.
                return new GenericPS(
                    (SkillCondition)(new SC_Const(false)),
                    (SkillOutcome)(new SO_ElmentGemExtraPercent(new int[] { (int)_valueTmp[0], (int)_valueTmp[1] }, (int)_valueTmp[4], _damageBoost: false, _isThisSkillEffect: false, _currentCombo: true)),
                    Type.Default,
                    GroupId.ElementGemExtraPercent,
                    new bool[1] { false }
                    );
            case 58:
                return new MultiPassiveSkill(new PassiveSkill2[] {
                    new ReduceSpecificElementDamage((int)_valueTmp[0], (1f - _valueTmp[4] / 100), _alwaysActive: true),
                    new ReduceSpecificElementDamage((int)_valueTmp[1], (1f - _valueTmp[4] / 100), _alwaysActive: true)
                    });
            case 59:
                return new EmptyPassiveSkill();
            case 60:
                // Case 60 takes the element from field 0, whereas case 61 fixes it to 6.
                return new GenericPS(new SO_EatGemHeal_V2((int)_valueTmp[0], (int)_valueTmp[4], _valueTmp[5]));
            case 61:
                // 非?属性吸收HP%
                return new GenericPS(new SO_EatGemHeal_V2(6, (int)_valueTmp[4], _valueTmp[5]));
            case 62:
                // 怪物追加?属性攻击%
                return new AugmentEnemyDamage(new int[] { (int)_valueTmp[0] }, _valueTmp[4]);
            case 63:
                // 每?連擊攻撃力+?%
                return new GenericPS(
                    new SkillCondition[1] { new SC_NumGemAtePerCombo((int)_valueTmp[4], new int[] { 1, 2, 3, 4, 5, 6 }, true, true, true, 1, false, null, updateIndex: true) },
                    new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, _valueTmp[5]) }
                    );
            case 64:
                // 每?連擊攻擊力+?%
                return new GenericPS(
                    new SkillCondition[1] { new SC_NumGemAtePerCombo((int)_valueTmp[4], new int[] { (int)_valueTmp[0] }, true, true, true, 1, false, null, updateIndex: true) },
                    new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, _valueTmp[5]) }
                    );
            case 65:
                return new GenericPS(
                    new SkillCondition[1] { new SC_Multi(new SkillCondition[2] { new SC_ActualErasedElement((int)_valueTmp[0]), new SC_ActualErasedElement((int)_valueTmp[1]) }, true) },
                    new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, _valueTmp[4]) }
                    );
            case 66:
                return new GenericPS(
                    new SkillCondition[1] { new SC_UseSkillThisRound(PlayerMonsterGetType.SELF, null, 1, true, false, false, true, false) },
                    new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, _valueTmp[4]) }
                    );
            case 67:
                return new GenericPS(
                    new SkillCondition[1],
                    new SkillOutcome[1] { new SO_HealEachTurn(_valueTmp[4], true, false, false, false) }
                    );
            case 68:
                return new GenericPS(
                    new SkillCondition[1] { new SC_EraseColumn(new int[] { (int)_valueTmp[0] }, null, (int)_valueTmp[4]) },
                    new SkillOutcome[1] { new SO_ReduceCD((int)_valueTmp[5], PlayerMonsterGetType.SELF) }
                    );
            case 69:
                return new GenericPS(
                    new SkillCondition[1] { new SC_EraseColumn(new int[] { (int)_valueTmp[0] }, null, (int)_valueTmp[4]) },
                    new SkillOutcome[1] { new SO_AddEP((int)_valueTmp[5]) }
                    );
            // Unmatched ids leave the switch and the method returns null, unlike
            // SkillInit_AweakenSkill, which falls back to another table.
            default:
                break;
        }

        return null;
    }

    /// <summary>
    /// Default does nothing; DeactivatePassiveSkill calls it on each side's passive.
    /// </summary>
    public virtual void DeActivate(PlayerMonsterInstance caster)
    {
    }

    /// <summary>
    /// The id is held inside an OBDEZA.MIntParam and read and written through its Value; name and
    /// description build locale keys from it, e.g. skillId 10001 gives "LEADER_10001" and
    /// "LEADER_DESC_10001".
    /// </summary>
    OBDEZA.MIntParam _skillId = new OBDEZA.MIntParam(0);
    public int skillId
    {
        get { return _skillId.Value; }
        set { _skillId.Value = value; }
    }
    OBDEZA.MIntParam _reservedParam = new OBDEZA.MIntParam();
    public string name
    {
        get { return Locale.t("LEADER_" + skillId); }
    }

    public string description
    {
        get { return Locale.t("LEADER_DESC_" + skillId); }
    }

    /// <summary>
    /// Only negates AlreadyHaveThisGroupID, so it advances the same activeAndRepeat counter as a
    /// side effect.
    /// </summary>
    protected bool NotHaveThisGroupID(bool isActivate)
    {
        return !AlreadyHaveThisGroupID(isActivate);
    }

    // 於套用兩邊的被動後使用
    protected bool AlreadyHaveThisGroupID(bool isActivate = true)
    {
        // With either side missing there is nothing to share a group with.
        if (Labyrinth.leaderPassiveSkill == null || Labyrinth.helperPassiveSkill == null)
        {
            return false;
        }
        if (groupId == 0)
        {
            return false;
        }

        List<int> groupIdList = new List<int>();
        int groupIdCounter = 0;


        int targetGroupId = (int)groupId;

        // Uses an exact type check, so only MultiPassiveSkill itself is flattened, while
        // isHaveSameGroupId uses 'is', which also matches derived types.
        if (Labyrinth.leaderPassiveSkill.GetType() == typeof(MultiPassiveSkill))
        {
            var tmp = ((MultiPassiveSkill)Labyrinth.leaderPassiveSkill)._passiveSkillArray;
            foreach (var i in tmp)
            {
                groupIdList.Add((int)i.groupId);
            }
        }
        else
        {
            groupIdList.Add((int)Labyrinth.leaderPassiveSkill.groupId);
        }

        if (Labyrinth.helperPassiveSkill.GetType() == typeof(MultiPassiveSkill))
        {
            var tmp = ((MultiPassiveSkill)Labyrinth.helperPassiveSkill)._passiveSkillArray;
            foreach (var i in tmp)
            {
                groupIdList.Add((int)i.groupId);
            }
        }
        else
        {
            groupIdList.Add((int)Labyrinth.helperPassiveSkill.groupId);
        }

        // Counts every occurrence of the target group across both sides, so two matching entries
        // inside one side's MultiPassiveSkill also reach a count of 2.
        for (int i = 0; i < groupIdList.Count; i++)
        {
            if (groupIdList[i] == targetGroupId)
            {
                groupIdCounter++;
            }
        }

        if (groupIdCounter < 2)
        {
            return false;
        }

        // Steps activeAndRepeat per group. On activation the first caller moves it 0 to 1 and gets
        // false, the second moves it 1 to 2 and gets true; deactivation mirrors this, 2 to 1
        // returns true, then 1 to 0 returns false. Any other value returns false and leaves the
        // counter unchanged, so the calls must stay paired.
        if (isActivate)
        {
            if (activeAndRepeat[targetGroupId] == 0)
            {
                activeAndRepeat[targetGroupId] += 1;
                return false;
            }
            else if (activeAndRepeat[targetGroupId] == 1)
            {
                activeAndRepeat[targetGroupId] += 1;
                return true;
            }
        }
        else
        {
            if (activeAndRepeat[targetGroupId] == 2)
            {
                activeAndRepeat[targetGroupId] -= 1;
                return true;
            }
            else if (activeAndRepeat[targetGroupId] == 1)
            {
                activeAndRepeat[targetGroupId] -= 1;
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Nesting guard: only the call that raises the counter from 0 to 1 removes the passives, and
    /// deeper calls only increment it. Each call must be matched by ReActivatePassiveSkill, e.g.
    /// two deactivations need two reactivations before effects return.
    /// </summary>
    public static void DeactivatePassiveSkill()
    {
        deActivatePassiveSkillCounter += 1;
        if (deActivatePassiveSkillCounter > 1)
        {
            return;
        }

        if (Labyrinth.leaderPassiveSkill != null)
        {
            Labyrinth.leaderPassiveSkill.DeActivate(Labyrinth.playerLeader);
            // Clears the face hint shown for the leader; the helper's is cleared below in the same
            // way.
            SkillInstance.UnDisplayPlayerFaceHint(Labyrinth.playerLeader);
        }

        if (Labyrinth.helperPassiveSkill != null)
        {
            Labyrinth.helperPassiveSkill.DeActivate(Labyrinth.playerHelper);
            SkillInstance.UnDisplayPlayerFaceHint(Labyrinth.playerHelper);
        }
        // Max HP is recomputed once, after both passives have been removed.
        PlayerData.instance.ReInitMaxHP();
    }

    public static void ReActivatePassiveSkill()
    {
        // Re-applies only when the counter falls back to 0 or below, i.e. on the call that
        // balances the outermost DeactivatePassiveSkill.
        deActivatePassiveSkillCounter -= 1;
        if (deActivatePassiveSkillCounter > 0)
        {
            return;
        }

        if (Labyrinth.leaderPassiveSkill != null)
        {
            Labyrinth.leaderPassiveSkill.Activate(Labyrinth.playerLeader);
        }
        if (Labyrinth.helperPassiveSkill != null)
        {
            Labyrinth.helperPassiveSkill.Activate(Labyrinth.playerHelper);
        }
        // Max HP is recomputed again after both passives are re-applied.
        PlayerData.instance.ReInitMaxHP();
    }

    /// <summary>
    /// The ref counter lets successive skills share one cursor into saveArray; the base writes
    /// nothing and leaves the cursor where it is.
    /// </summary>
    public virtual void Save(int[] saveArray, ref int saveArrayCounter)
    {
    }

    /// <summary>
    /// Mirror of Save; the base reads nothing, and any override must read in the order Save wrote.
    /// </summary>
    public virtual void Load(int[] saveArray, ref int saveArrayCounter)
    {
    }

    /// <summary>
    /// 檢查兩方被動buff是否為同一個
    /// </summary>
    public bool isHaveSameGroupId(PlayerMonsterInstance playerMonsterInstance, PassiveSkill2 passiveSkill)
    {
        // False when either player is missing or the given monster is neither the leader nor the
        // helper, since there is then no opposite side.
        if (Labyrinth.playerLeader == null || Labyrinth.playerHelper == null || (playerMonsterInstance != Labyrinth.playerLeader && playerMonsterInstance != Labyrinth.playerHelper))
        {
            return false;
        }

        PassiveSkill2 _targetPassiveSkill;

        // Checks only the opposite side's passive: the leader is compared with the helper's skill,
        // and the helper with the leader's.
        if (playerMonsterInstance == Labyrinth.playerLeader)
        {
            _targetPassiveSkill = Labyrinth.helperPassiveSkill;
        }
        else
        {
            _targetPassiveSkill = Labyrinth.leaderPassiveSkill;
        }

        // Unlike AlreadyHaveThisGroupID, this check changes no counter and excludes no group
        // value, so two passives in the same default group also match.
        if (_targetPassiveSkill is MultiPassiveSkill)
        {
            var tmp = ((MultiPassiveSkill)_targetPassiveSkill)._passiveSkillArray;
            _targetPassiveSkill = null;

            foreach (var i in tmp)
            {
                if (i.groupId == passiveSkill.groupId)
                {
                    return true;
                }
            }
            return false;
        }
        else
        {
            // A null passive on the opposite side gives false.
            return _targetPassiveSkill != null && _targetPassiveSkill.groupId == passiveSkill.groupId;
        }
    }
}
