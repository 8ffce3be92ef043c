/*
 * Places bomb-icon weakening statuses on random gems among the last 30 puzzle slots, and cuts
 * every player monster's aim power by a fixed fraction for each such gem counted between the start
 * of the player round and finger-up. _Activate subscribes handlers chosen by the activate time;
 * each trigger funnels into PerformEnemyAttackFunc, which uses CreateBomb to clone the template
 * status onto a gem. Every placed clone is tracked in allGemStatus, which RemoveAllBomb, Save and
 * Load all read. Save and Load persist the tracked gem positions, the pending-placement flag and
 * the death count.
 */
#pragma warning disable CS0642

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using OBDEZA;

/// <summary>
/// Enemy attribute whose activate time selects which game event places the weakening statuses.
/// </summary>
public class WeakenGemEA_V2 : NewEnemyAttribute
{
    /// <summary>
    /// Template status that every placed status is cloned from; its runtime type is also the type
    /// GetNumGemWithBomb and Load look for on gems.
    /// </summary>
    private readonly GemStatus _gemStatus;
    /// <summary>
    /// Allowed gem elements; left null when none are given, which IsGemMatch treats as every
    /// element matching.
    /// </summary>
    private MIntArray _element;
    private readonly SkillCondition _skillCondition;
    /// <summary>
    /// Bomb-status count taken when the player round starts, held as a plain int unlike the wrapped
    /// counters below.
    /// </summary>
    private int _TempNumOfBombBefore;
    private IconIndex _iconIndex;

    /// <summary>
    /// Each setting and counter below lives in one of these wrappers and is read or written only
    /// through the matching private property.
    /// </summary>
    private readonly MIntParam _e_numWhenStart = new MIntParam(0);
    private readonly MIntParam _e_numPerRound = new MIntParam(0);
    private readonly MIntParam _e_maxNumOfBomb = new MIntParam(0);
    private readonly MIntParam _e_activateTime = new MIntParam(0);
    private readonly MBoolParam _e_withPreEmptiveStrike = new MBoolParam(false);
    private readonly MBoolParam _e_usedPreEmptiveStrike = new MBoolParam(false);
    private readonly MBoolParam _e_removeIfDie = new MBoolParam(false);
    private readonly MBoolParam _e_removeIfGameOver = new MBoolParam(false);
    private readonly MBoolParam _e_hadChange = new MBoolParam(false);
    private readonly MIntParam _e_NumOfBombBefore = new MIntParam(0);
    private readonly MFloatParam _e_weakenPercentPerGem = new MFloatParam();
    private readonly MIntParam _e_removeAfterDieTime = new MIntParam(0);
    private readonly MIntParam _e_nOfDieTime = new MIntParam(0);
    private readonly MIntParam _e_changePreRound = new MIntParam(0);

    /// <summary>
    /// Every status this attribute has placed or restored; the template's _statusCounter and each
    /// status restored by Load refer to this same list.
    /// </summary>
    private List<GemStatus> allGemStatus = new List<GemStatus>();

    /// <summary>
    /// Defaults give a cap of 30 bombs, activate time 0 and no element filter.
    /// </summary>
    public
        WeakenGemEA_V2(IconIndex iconIndex
            , float weakenPercentPerGem
            , int numWhenStart
            , int numPerRound
            , int maxNumOfBomb = 30
            , int activateTime = 0
            , bool withPreEmptiveStrike = false
            , bool removeIfDie = false
            , int[] element = null
            , SkillCondition skillCondition = null
            , int removeAfterDieTime = 0
            , int changePreRound = 30
            )
    {
        WeakenGemStatus template = new WeakenGemStatus();
        // Links the template to the shared tracking list before any clone is made.
        template._statusCounter = allGemStatus;
        _gemStatus = template;

        _iconIndex = iconIndex;

        _weakenPercentPerGem = weakenPercentPerGem;
        _numWhenStart = numWhenStart;
        _numPerRound = numPerRound;
        _maxNumOfBomb = maxNumOfBomb;
        _activateTime = activateTime;
        _withPreEmptiveStrike = withPreEmptiveStrike;
        _removeIfDie = removeIfDie;
        if (element != null)
        {
            _element = new MIntArray(element);
        }
        _skillCondition = skillCondition;
        _removeAfterDieTime = removeAfterDieTime;
        _nOfDieTime = 0;
        _changePreRound = changePreRound;
    }

    private int _numWhenStart
    {
        get { return _e_numWhenStart.Value; }
        set { _e_numWhenStart.Value = value; }
    }

    private int _numPerRound
    {
        get { return _e_numPerRound.Value; }
        set { _e_numPerRound.Value = value; }
    }

    private int _maxNumOfBomb
    {
        get { return _e_maxNumOfBomb.Value; }
        set { _e_maxNumOfBomb.Value = value; }
    }

    private int _activateTime
    {
        get { return _e_activateTime.Value; }
        set { _e_activateTime.Value = value; }
    }

    private bool _withPreEmptiveStrike
    {
        get { return _e_withPreEmptiveStrike.Value; }
        set { _e_withPreEmptiveStrike.Value = value; }
    }

    private bool _usedPreEmptiveStrike
    {
        get { return _e_usedPreEmptiveStrike.Value; }
        set { _e_usedPreEmptiveStrike.Value = value; }
    }

    private bool _removeIfDie
    {
        get { return _e_removeIfDie.Value; }
        set { _e_removeIfDie.Value = value; }
    }

    private bool _removeIfGameOver
    {
        get { return _e_removeIfGameOver.Value; }
        set { _e_removeIfGameOver.Value = value; }
    }

    private bool _hadChange
    {
        get { return _e_hadChange.Value; }
        set { _e_hadChange.Value = value; }
    }

    private int _NumOfBombBefore
    {
        get { return _e_NumOfBombBefore.Value; }
        set { _e_NumOfBombBefore.Value = value; }
    }

    private float _weakenPercentPerGem
    {
        get { return _e_weakenPercentPerGem.Value; }
        set { _e_weakenPercentPerGem.Value = value; }
    }

    private int _removeAfterDieTime
    {
        get { return _e_removeAfterDieTime.Value; }
        set { _e_removeAfterDieTime.Value = value; }
    }

    private int _nOfDieTime
    {
        get { return _e_nOfDieTime.Value; }
        set { _e_nOfDieTime.Value = value; }
    }

    private int _changePreRound
    {
        get { return _e_changePreRound.Value; }
        set { _e_changePreRound.Value = value; }
    }

    protected override void _Activate()
    {
        _enemyInstance.DisplayBossIcon(_iconIndex);

        // The tracked list is cleared when removeAfterDieTime is zero, or when it is positive and
        // no death has been counted yet; otherwise statuses from before a death stay tracked, so
        // they can be removed later.
        if (_removeAfterDieTime == 0)
            allGemStatus.Clear();
        else if (_removeAfterDieTime > 0 && _nOfDieTime == 0)
            allGemStatus.Clear();

        // These five handlers are added for every activate time and removed again in _DeActivate.
        SkillInstance.startProcessPlayerRoundEvent += StartProcessPlayerRoundFunc;
        SkillInstance.fingerUpEvent += FingerUpFunc;
        SkillInstance.fingerDownEvent += FingerDownFunc;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.changePuzzleGemEvent += ChangePuzzleGemFunc;

        // Modes: 0 enemy attack, 1 damage to the player, 2 preemptive-strike damage, 3 end of a
        // whole round, 4 this enemy's death, 5 a separate attack by any enemy, 6 a separate attack
        // by this enemy; modes 5 and 6 subscribe only when a condition is supplied.
        switch (_activateTime)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
                break;
            case 3:
                SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
                break;
            case 4:
                _enemyInstance.dieEvent += DieFunc;
                break;
            case 5:
                if (_skillCondition != null)
                {
                    if (_skillCondition is SC_Enemy_HP)
                    {
                        (_skillCondition as SC_Enemy_HP).SetEnemyInstance(_enemyInstance);
                    }
                    _skillCondition.Activate(_enemyInstance);

                    SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc;
                }
                break;
            case 6:
                if (_skillCondition != null)
                {
                    if (_skillCondition is SC_Enemy_HP)
                    {
                        (_skillCondition as SC_Enemy_HP).SetEnemyInstance(_enemyInstance);
                    }
                    _skillCondition.Activate(_enemyInstance);

                    SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc2;
                }
                break;
        }

        // With zero bombs per round, modes 0 and 1 never subscribe, so no per-round placement
        // happens.
        if (_numPerRound != 0)
        {
            switch (_activateTime)
            {
                case 0:
                    SkillInstance.performEnemyAttackEvent += PerformEnemyAttackFunc;
                    break;
                case 1:
                    SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
                    break;
            }
        }

        // Counts one death per activation, because DieFunc2 unsubscribes itself after firing.
        if (_removeAfterDieTime > 0)
        {
            _enemyInstance.dieEvent += DieFunc2;
        }

        // The counter rises even when CreateBomb places nothing, so the cap bounds attempts.
        // Example: cap 30, 28 already present, numWhenStart 5 gives two placements; if 30 are
        // present the method returns early and _hadChange stays unchanged.
        if (RestoreGameplay.useNewEnemy)
        {
            int nOfBomb = GetNumGemWithBomb();
            if (nOfBomb >= _maxNumOfBomb)
                return;
            for (int i = 0; i < _numWhenStart; i++)
            {
                if (nOfBomb < _maxNumOfBomb)
                {
                    CreateBomb(createAtStart: true);
                }
                nOfBomb++;
            }
            _hadChange = true;
        }
        else
        {
            // Marks the preemptive strike as spent, so CreateBomb in mode 1 skips the preemptive
            // path.
            if (_withPreEmptiveStrike)
                _usedPreEmptiveStrike = true;
        }
    }

    protected override void _DeActivate()
    {
        // Removing a handler that was never added has no effect, so every possible subscription is
        // removed whatever the activate time.
        SkillInstance.startProcessPlayerRoundEvent -= StartProcessPlayerRoundFunc;
        SkillInstance.fingerUpEvent -= FingerUpFunc;
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.performEnemyAttackEvent -= PerformEnemyAttackFunc;
        SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
        SkillInstance.gameOverEvent -= RemoveAllBomb;
        SkillInstance.endWholeRoundEvent -= PerformEnemyAttackFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc;
        SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc2;
        SkillInstance.fingerDownEvent -= FingerDownFunc;
        SkillInstance.changePuzzleGemEvent -= ChangePuzzleGemFunc;
        _enemyInstance.dieEvent -= DieFunc;
        _enemyInstance.dieEvent -= DieFunc2;

        // Example: removeAfterDieTime 1 removes the statuses only once two deaths have been
        // counted; with 0, removeIfDie alone decides.
        if (_removeAfterDieTime == 0 && _removeIfDie)
            RemoveAllBomb();
        else if (_removeAfterDieTime > 0 && _nOfDieTime >= _removeAfterDieTime + 1)
            RemoveAllBomb();
    }

    private void ChangePuzzleGemFunc(PuzzleGem gem, int type)
    {
        // A gem whose element changes loses its weakening status.
        gem.RemoveStatus<WeakenGemStatus>();
    }

    private void FingerDownFunc(int a, int b)
    {
        // Drops tracked statuses already flagged as removed, so later counts and saves ignore
        // them.
        allGemStatus.RemoveAll(status => status != null && status is WeakenGemStatus && (status as WeakenGemStatus).AlreadySafeRemoved);
    }

    private void FingerUpFunc()
    {
        // 在玩家準備攻擊時，計算目前有幾顆石頭
        _NumOfBombBefore = 0;
        // Counts gems showing the ADD_BOMB status at finger-up; PerformPlayerAttackFunc compares
        // this against the round-start count.
        for (int i = 0; i < Puzzle.protectedInstance.puzzleGems.Length; i++)
        {
            if (Puzzle.protectedInstance.puzzleGems[i].HaveStatus(StatusType.ADD_BOMB))
                _NumOfBombBefore++;
        }
    }

    private void StartProcessPlayerRoundFunc()
    {
        // 在玩家可互動的時候，計算目前有幾顆石頭
        _TempNumOfBombBefore = 0;
        for (int i = 0; i < Puzzle.protectedInstance.puzzleGems.Length; i++)
        {
            if (Puzzle.protectedInstance.puzzleGems[i].HaveStatus(StatusType.ADD_BOMB))
                _TempNumOfBombBefore++;
        }
    }

    private void PerformPlayerAttackFunc()
    {
        int _numOfLeftBombs = 0;

        allGemStatus.RemoveAll(status => status != null && status is WeakenGemStatus && (status as WeakenGemStatus).AlreadySafeRemoved);

        // 在玩家移動都完成以後，以按下去的時候，它的石頭數量減掉玩家準備攻擊時的而造成變動
        _numOfLeftBombs = _NumOfBombBefore - _TempNumOfBombBefore;

        // 計算有多少石頭有被消除
        if (_numOfLeftBombs > 0)
        {
            // Example: 5 bombs at finger-up, 2 at round start and 0.1 per gem give 1 - 3 × 0.1 =
            // 0.7; with 12 extra the factor would be -0.2 and is clamped to 0, zeroing aim power.
            float weakenNumber = 1 - _numOfLeftBombs * _weakenPercentPerGem;
            if (weakenNumber < 0f)
                weakenNumber = 0f;
            // 根據石頭消除的數量和每顆所降低的比例，計算當前角色所降低的AP數值
            foreach (PlayerMonsterInstance monsterInstance in Labyrinth.LevelPlayerMonster)
            {
                // The factor multiplies the current aim power, so repeated attacks compound the
                // reduction.
                monsterInstance.mData.mAimPower *= weakenNumber;
                monsterInstance.JumpDigital();
            }
        }

        // Set after every player attack, whether or not aim power changed.
        Labyrinth.delayPlayerAttack = true;
    }

    /// <summary>
    /// Runs for a separate attack by any enemy, with no check on which one.
    /// </summary>
    private void SeparateEnemyAttackFunc(EnemyInstance enemyInstance, ref bool canAttack, ref float additionalSeparateTime, ref float overrideDamage, ref float additionalTimeBeforeAttack) // activate = 5
    {
        PerformEnemyAttackFunc();
    }

    private void SeparateEnemyAttackFunc2(EnemyInstance enemyInstance, ref bool canAttack, ref float additionalSeparateTime, ref float overrideDamage, ref float additionalTimeBeforeAttack) // activate = 6
    {
        // Only reacts to this attribute's own enemy.
        if (_enemyInstance == enemyInstance)
            PerformEnemyAttackFunc();
    }

    private void EndWholeRoundFunc()
    {
        // Only when the board was moved and the enemy has more than 1 HP. The block added here is
        // released by PerformEnemyAttackFunc in mode 3, and clearing _hadChange first lets Save
        // record a placement still in progress.
        if (Puzzle.protectedData.haveMoved)
        {
            _hadChange = false;
            if (_enemyInstance.mData.mCurrentHP > 1f)
            {
                SkillInstance.AddBlock(this);
                PerformEnemyAttackFunc();
            }
        }
    }

    private void DieFunc(EnemyInstance ei)
    {
        if (ei == _enemyInstance)
        {
            // Places bombs once on this enemy's death; in mode 4 PerformEnemyAttackFunc then saves
            // the game.
            PerformEnemyAttackFunc();
            _enemyInstance.dieEvent -= DieFunc;
        }
    }

    private void DieFunc2(EnemyInstance ei)
    {
        if (ei == _enemyInstance)
        {
            _nOfDieTime++;
            _enemyInstance.dieEvent -= DieFunc2;
        }
    }

    /// <summary>
    /// Coroutine that Load starts to finish a mode 3 placement that was saved as pending.
    /// </summary>
    IEnumerator DelayEndWholeRoundFunc(float time = 0.8f)
    {
        yield return new WaitForSeconds(time);
        PerformEnemyAttackFunc();
    }

    private void PerformEnemyAttackFunc()
    {
        // 表現敵人攻擊
        if (_activateTime == 2)
        {
            // Mode 2 uses these 16 fixed offsets into the last 30 slots, ignoring the cap and
            // numPerRound, and returns before the block release and the save below.
            int[] PET_special_2_array = { 0, 2, 4, 7, 8, 9, 12, 13, 15, 16, 19, 20, 21, 24, 26, 28 };

            // Half the time every offset is shifted up by one before placement.
            if (RandLib.Range(0f, 1f) < 0.5f)
            {
                for (int i = 0; i < PET_special_2_array.Length; i++)
                    PET_special_2_array[i]++;
            }

            for (int i = 0; i < PET_special_2_array.Length; i++)
                CreateBomb(createAtStart: false, index: PET_special_2_array[i]);
            return;
        }

        // Example: cap 30, 29 present, numPerRound 3 gives one placement; at 30 or more nothing is
        // placed and _hadChange stays unchanged.
        int numOfBomb = GetNumGemWithBomb();
        if (numOfBomb < _maxNumOfBomb)
        {
            // 敵人受到攻擊以後，為了讓玩家知道等一下會發生什麼，等0.6秒後執行
            if (Labyrinth.waitToPerformEnemyAttackTime < 0.6f)
            {
                Labyrinth.waitToPerformEnemyAttackTime = 0.6f;
            }
            // The counter grows on every pass, so no more than the cap minus the starting count
            // are attempted.
            for (int i = 0; i < _numPerRound; i++)
            {
                if (numOfBomb < _maxNumOfBomb)
                {
                    CreateBomb(createAtStart: false);
                }
                numOfBomb++;
            }
            _hadChange = true;
        }

        // Runs whether or not anything was placed, pairing with the block added in
        // EndWholeRoundFunc.
        if (_activateTime == 3)
            SkillInstance.RemoveBlock(this);
        if (_activateTime == 4)
            RestoreGameplay.SaveGame(false);
    }

    private bool IsGemMatch(PuzzleGem gem)
    {
        bool isMatch = false;
        // A null element list means every gem matches.
        if (_element == null || _element.IndexOf(gem.element) != -1)
        {
            isMatch = true;
        }
        return isMatch;
    }

    private void CreateBomb(int randSequence = 1, bool createAtStart = false, int index = -1)
    {
        // Places nothing once the player's HP is zero or below.
        if (PlayerData.instance.mCurrentHP <= 0)
            return;

        int i = 0;
        PuzzleGem[] allAvailableGem = new PuzzleGem[30];
        int result = -1;
        if (index == -1)
        {
            // Scans the last 30 slots from the end, keeping gems with no append icon, not marked
            // unerasable and of an allowed element.
            int j = Puzzle.numOfPuzzleGem - 1;
            for (int n = 0; n < 30; n++)
            {
                if (!Puzzle.protectedInstance.puzzleGems[j].HaveAppendIcon() && Puzzle.protectedInstance.puzzleGems[j].cannotBeErased.isFalse && IsGemMatch(Puzzle.protectedInstance.puzzleGems[j]))
                {
                    allAvailableGem[i++] = Puzzle.protectedInstance.puzzleGems[j];
                }
                j--;
            }
            if (i == 0)
                return;
            // Picks one of the i candidates at random, so with no candidate the method has already
            // returned.
            result = RandLib.Range(0, i, randSequence);     // 分配石頭
        }
        else
        {
            // The index counts within the last 30 slots. Example: 36 gems and index 0 selects slot
            // 6. This path checks the icon and erasability but not the element list.
            PuzzleGem gem = Puzzle.protectedInstance.puzzleGems[index + Puzzle.numOfPuzzleGem - 30];
            if (!gem.HaveAppendIcon() && gem.cannotBeErased.isFalse)
            {
                allAvailableGem[0] = gem;
                result = 0;
            }
        }

        if (result == -1)
            return;

        // Each placement gets its own clone of the template, which is what gets tracked and
        // removed later.
        GemStatus statusClone = _gemStatus.MyClone();

        // Mode 1 adds the clone on every path; for freeze or rock templates placed after the
        // start, the template's round is raised by one around the add and then restored.
        if (_activateTime == 1)     // 弱化與玩家接觸的石頭
        {
            if (_withPreEmptiveStrike && !_usedPreEmptiveStrike)        // 一開始敵人出場“時”弱化石頭
            {
                allAvailableGem[result].AddStatus(statusClone);
            }
            else     // 敵人出場“後”直接弱化石頭
            {
                if (_gemStatus is FreezeGemStatus)
                {
                    int round = (_gemStatus as FreezeGemStatus).GetRound();

                    if (createAtStart)
                    {
                        allAvailableGem[result].AddStatus(statusClone);
                    }
                    else
                    {
                        (_gemStatus as FreezeGemStatus).SetRound(round + 1);
                        allAvailableGem[result].AddStatus(statusClone);
                        (_gemStatus as FreezeGemStatus).SetRound(round);
                    }
                }
                else if (_gemStatus is RockGemStatus)
                {
                    int round = (_gemStatus as RockGemStatus).GetRound();

                    if (createAtStart)
                    {
                        allAvailableGem[result].AddStatus(statusClone);
                    }
                    else
                    {
                        (_gemStatus as RockGemStatus).SetRound(round + 1);
                        allAvailableGem[result].AddStatus(statusClone);
                        (_gemStatus as RockGemStatus).SetRound(round);
                    }
                }
                else
                {
                    allAvailableGem[result].AddStatus(statusClone);
                }
            }
        }
        else
        {
            allAvailableGem[result].AddStatus(statusClone);
        }

        // Tracking the clone lets RemoveAllBomb, Save and pruning find it later.
        allGemStatus.Add(statusClone);

        // Spawns a one-second effect slightly in front of the gem's bomb icon.
        Object.Destroy(Object.Instantiate(AssetBank.changeElementParticleGO, allAvailableGem[result].GetAppendIconT((int)StatusAppendIconIndex.add_bomb_icon).position - new Vector3(0f, 0f, 1f), Quaternion.identity), 1f);
    }

    private int GetNumGemWithBomb()
    {
        int numOfBomb = 0;

        // Counts statuses on the last 30 slots whose exact type equals the template's; a gem
        // holding two such statuses counts twice, and gems without an append icon are skipped.
        int i = Puzzle.numOfPuzzleGem - 1;
        for (int j = 0; j < 30; j++)
        {
            if (Puzzle.protectedInstance.puzzleGems[i].HaveAppendIcon())
            {
                for (int x = 0; x < Puzzle.protectedInstance.puzzleGems[i].gemStatus.Count; x++)
                {
                    if (Puzzle.protectedInstance.puzzleGems[i].gemStatus[x].GetType() == _gemStatus.GetType())
                    {
                        numOfBomb += 1;
                    }
                }
            }
            i--;
        }
        return numOfBomb;
    }

    private void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting) // activate = [1 ~ 2]
    {
        if (_enemyInstance == enemyInstance)
        {
            if (!isTesting)
            {
                switch (_activateTime)
                {
                    case 2:
                        // In mode 2, damage from an enemy outside the preemptive-strike list is
                        // ignored.
                        if (!Labyrinth.instance.preEmptiveStrikeEnemy.Contains(_enemyInstance))
                            return;
                        break;
                }

                // Test damage calculations never place bombs.
                PerformEnemyAttackFunc();
                if (_withPreEmptiveStrike)
                    _usedPreEmptiveStrike = true;
            }
        }
    }

    public void RemoveAllBomb()
    {
        // Iterates a snapshot, so any change to allGemStatus during removal does not disturb the
        // loop; entries with no gem are skipped.
        GemStatus[] addBombStatus = allGemStatus.ToArray();
        for (int i = 0; i < addBombStatus.Length; i++)
        {
            if (addBombStatus[i] != null && addBombStatus[i].gem != null)
                addBombStatus[i].gem.RemoveStatus(addBombStatus[i]);
        }
    }

    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        int countPos;
        // Reserves a slot for the length, filled after the positions are written.
        countPos = saveArrayCounter++;

        int count = 0;

        for (int i = 0; i < allGemStatus.Count; i++)
        {
            // Skips null, deactivated and already-removed statuses.
            if (allGemStatus[i] != null && !allGemStatus[i].isDeactive)
            {
                if (!(allGemStatus[i] is WeakenGemStatus) || !(allGemStatus[i] as WeakenGemStatus).AlreadySafeRemoved)
                {
                    // Boards with more than six columns store positions 18 lower. Example: a gem
                    // at 25 is saved as 7.
                    saveArray[saveArrayCounter++] = Puzzle.vertLineCount > 6 ? allGemStatus[i].gem.pos - 18 : allGemStatus[i].gem.pos;
                    count += 1;
                }
            }
        }

        // The stored length counts the positions plus the two trailing values. Example: three
        // positions give 5.
        saveArray[countPos] = count + 2;
        saveArray[saveArrayCounter++] = (_hadChange ? 1 : 0);
        saveArray[saveArrayCounter++] = _nOfDieTime;
    }

    public override void Load(int[] saveArray)
    {
        // Load reads the last two entries as the pending flag and the death count and treats every
        // entry before them as a position.
        if (saveArray == null)
            return;

        allGemStatus.Clear();
        for (int i = 0; i < saveArray.Length - 2; i++)
        {
            // Save stores positions 18 lower on boards with more than six columns; add it back.
            int pos = Puzzle.vertLineCount > 6 ? saveArray[i] + 18 : saveArray[i];
            // Positions beyond the board are skipped.
            if (pos < Puzzle.protectedInstance.puzzleGems.Length)
            {
                for (int j = 0; j < Puzzle.protectedInstance.puzzleGems[pos].gemStatus.Count; j++)
                {
                    // Every status of the template's type on that gem is relinked to this
                    // attribute's list and tracked again.
                    if (Puzzle.protectedInstance.puzzleGems[pos].gemStatus[j].GetType() == _gemStatus.GetType())
                    {
                        WeakenGemStatus newStatus = (WeakenGemStatus)Puzzle.protectedInstance.puzzleGems[pos].gemStatus[j];
                        newStatus._statusCounter = allGemStatus;
                        allGemStatus.Add(Puzzle.protectedInstance.puzzleGems[pos].gemStatus[j]);
                    }
                }
            }
        }

        // In mode 3 a false flag means a placement was interrupted, so it is rerun after 1.5
        // seconds.
        _hadChange = (saveArray[saveArray.Length - 2] == 1);

        if (_activateTime == 3 && _hadChange == false)
        {
            CoroutineControl.instance.StartCoroutine(DelayEndWholeRoundFunc(time: 1.5f));
        }

        // Restores the death count that _Activate and _DeActivate use to decide on clearing and
        // removal.
        _nOfDieTime = saveArray[saveArray.Length - 1];
    }
}
