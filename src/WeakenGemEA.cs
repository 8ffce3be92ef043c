/*
 * Places cloned weakening statuses on puzzle gems for the attached enemy. When the count of gems
 * with status 5 at finger-up exceeds the count at the start of round processing, it also cuts
 * every party monster's aim power by a fraction per gem of difference. _Activate hooks a different
 * set of handlers for each _activateTime, and these lead to PerformEnemyAttackFunc or
 * EndWholeRoundFunc2, which call CreateBomb with gems chosen by IsGemMatch. Every placed status is
 * tracked in allGemStatus, which RemoveAllBomb, Save and Load all read, and GetNumGemWithBomb caps
 * placement at _maxNumOfBomb.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using OBDEZA;

public class WeakenGemEA : NewEnemyAttribute
{
    MFloatParam _e_weakenPercentPerGem = new MFloatParam();
    float _weakenPercentPerGem
    {
        get { return _e_weakenPercentPerGem.Value; }
        set { _e_weakenPercentPerGem.Value = value; }
    }
    int _numWhenStart;
    int _numPerRound;
    int _maxNumOfBomb;
    GemStatus _gemStatus;
    protected int _activateTime;
    protected bool _withPreEmptiveStrike;
    protected bool _usedPreEmptiveStrike;
    protected bool _removeIfDie;
    protected bool _removeIfGameOver;
    bool _hadChange;
    bool _willResetIfPlayerDied;
    int _numTimeEnemyAttacked;
    int _maxChangePerAttack;

    /// <summary>
    /// Statuses this attribute has placed or restored from a save. The template's _statusCounter
    /// points at this same list.
    /// </summary>
    List<GemStatus> allGemStatus = new List<GemStatus>();
    bool isAttackedThisRound;
    int _element = -1;
    int _NumOfBombBefore;
    SkillCondition _skillCondition;
    int _removeAfterDieTime;
    int _nOfDieTime;
    int _changePreRound;
    int _initialChangeActivateTime7;
    /// <summary>
    /// The source element for element-converting placement; -1 means no conversion. When set,
    /// IsGemMatch also accepts gems of this element, and CreateBomb turns the chosen gem into
    /// _element.
    /// </summary>
    int _convertFromElementToElement = -1;
    bool _activated;
    ElementGetType _overrideElementByType;
    int _convertBombGemToElement;
    int _TempNumOfBombBefore;

    public WeakenGemEA(float weakenPercentPerGem, int numWhenStart, int numPerRound, int maxNumOfBomb = 30, int activateTime = 0, bool withPreEmptiveStrike = false, bool removeIfDie = false, int element = -1, SkillCondition skillCondition = null, int removeAfterDieTime = 0, int changePreRound = 30, int maxChangePerAttack = 99, bool willResetIfPlayerDied = true, int initialChangeForActivateTime7 = 0, int convertFromElementToElement = -1, ElementGetType overrideElementByType = null, int convertBombGemToElement = -1)
    {
        
        _convertFromElementToElement = convertFromElementToElement;

        var template = new WeakenGemStatus();
        template._statusCounter = allGemStatus;

        _gemStatus = template;

        _weakenPercentPerGem = weakenPercentPerGem;
        _numWhenStart = numWhenStart;
        _numPerRound = numPerRound;
        _maxNumOfBomb = maxNumOfBomb;
        _activateTime = activateTime;
        _withPreEmptiveStrike = withPreEmptiveStrike;
        _removeIfDie = removeIfDie;
        _element = element;
        _skillCondition = skillCondition;
        _removeAfterDieTime = removeAfterDieTime;
        _nOfDieTime = 0;
        _changePreRound = changePreRound;
        _willResetIfPlayerDied = willResetIfPlayerDied;
        _maxChangePerAttack = maxChangePerAttack;
        _initialChangeActivateTime7 = initialChangeForActivateTime7;
        _overrideElementByType = overrideElementByType;
        _convertBombGemToElement = convertBombGemToElement;
    }

    override protected void _Activate()
    {
        if (_overrideElementByType != null) {
            // The first entry of the override decides the element before the icon is picked.
            // PerformEnemyAttackFunc repeats this, so later changes to the override are picked up.
            _element = _overrideElementByType.Value[0];
        }

        switch (_element) {
            case 1: _enemyInstance.DisplayBossIcon (IconIndex.ICON263); break;
            case 2: _enemyInstance.DisplayBossIcon (IconIndex.ICON264); break;
            case 3: _enemyInstance.DisplayBossIcon (IconIndex.ICON265); break;
            case 4: _enemyInstance.DisplayBossIcon (IconIndex.ICON266); break;
            case 5: _enemyInstance.DisplayBossIcon (IconIndex.ICON267); break;
            case 6: _enemyInstance.DisplayBossIcon (IconIndex.ICON268); break;
            default: _enemyInstance.DisplayBossIcon (IconIndex.ICON215); break;
        }

        // The tracked list survives reactivation only while a removal-after-death count is set and
        // the enemy has already died, so statuses from an earlier life are kept until the death
        // limit is reached.
        if (_removeAfterDieTime == 0)
        {
            allGemStatus.Clear();
        }
        else if (_removeAfterDieTime > 0 && _nOfDieTime == 0)
        {
            allGemStatus.Clear();
        }

        SkillInstance.startProcessPlayerRoundEvent += StartProcessPlayerRoundFunc;
        SkillInstance.fingerUpEvent += FingerUpFunc;
        SkillInstance.fingerDownEvent += FingerDownFunc;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.changePuzzleGemEvent += ChangePuzzleGemFunc;
        // Each _activateTime value picks the event that triggers placement. Values 0 and 1 hook
        // only through the _numPerRound block below, and 5 and 6 hook nothing unless a skill
        // condition was given.
        switch (_activateTime) {
            
            case 0: break;
            case 1:  break;
            case 2:
            case 12:
                SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
                break;
            case 3:
            case 10:
                SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
                break;
            case 4:
                _enemyInstance.dieEvent += DieFunc;
                break;
            case 5:
                if (_skillCondition != null)
                {
                    // HP conditions need the enemy set before Activate is called on them.
                    if (_skillCondition is SC_Enemy_HP) ((SC_Enemy_HP)_skillCondition).SetEnemyInstance(_enemyInstance);
                    _skillCondition.Activate(_enemyInstance);
                    SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc;
                }
                break;
            case 6:
                if (_skillCondition != null)
                {
                    if (_skillCondition is SC_Enemy_HP) ((SC_Enemy_HP)_skillCondition).SetEnemyInstance(_enemyInstance);
                    _skillCondition.Activate(_enemyInstance);
                    SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc2;
                }
                break;
            case 7:
                {
                    if (_willResetIfPlayerDied)
                    {
                        SkillInstance.gameOverEvent += RetrySuccessFunc;
                        SkillInstance.retrySuccessEvent += RetrySuccessFunc;
                    }

                    SkillInstance.endWholeRoundEvent += EndWholeRoundFunc2;
                    SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc3;
                }
                break;
            case 8: {
                    SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
                }
                break;
            case 9:
                {
                    SkillInstance.endWholeRoundEvent += EndWholeRoundFuncChooseRandomToWeaken;
                }
                break;
            case 11:
                {
                    SkillInstance.beforeEndWholeRoundEvent += PerformEnemyAttackFunc;
                }
                break;
        }

        // With _numPerRound at zero, activation times 0 and 1 never subscribe a placement handler,
        // so only the starting statuses are created.
        if (_numPerRound != 0)
        {
            switch (_activateTime)
            {
                case 0: SkillInstance.performEnemyAttackEvent += PerformEnemyAttackFunc; break;
                case 1: SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc; break;
                default: break;
            }
        }

        if (_removeAfterDieTime > 0)
        {
            _enemyInstance.dieEvent += DieFunc2;
        }

        if (RestoreGameplay.useNewEnemy)
        {
            int numGemWithBomb = GetNumGemWithBomb();
            // numGemWithBomb rises even when CreateBomb places nothing, so the loop never goes
            // past the cap. For example, with a cap of 30, 28 existing statuses and _numWhenStart
            // 5, only the first two iterations call CreateBomb.
            if (numGemWithBomb >= _maxNumOfBomb) return;
            for (int i = 0; i < _numWhenStart; i++)
            {
                if (numGemWithBomb < _maxNumOfBomb)
                {
                    CreateBomb(1, true);
                }
                numGemWithBomb++;
            }
            // Reaching the cap returns before this line, leaving _hadChange unchanged.
            _hadChange = true;
        }
        else {
            if (_withPreEmptiveStrike) {
                _usedPreEmptiveStrike = true;
            }
        }
    }

    override protected void _DeActivate()
    {
        SkillInstance.startProcessPlayerRoundEvent -= StartProcessPlayerRoundFunc;
        SkillInstance.fingerUpEvent -= FingerUpFunc;
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.performEnemyAttackEvent -= PerformEnemyAttackFunc;
        SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
        SkillInstance.gameOverEvent -= RemoveAllBomb;

        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc2;
        SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc;
        SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc2;
        SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc3;
        SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc2;
        SkillInstance.fingerDownEvent -= FingerDownFunc;
        SkillInstance.changePuzzleGemEvent -= ChangePuzzleGemFunc;
        SkillInstance.gameOverEvent -= RetrySuccessFunc;
        SkillInstance.retrySuccessEvent -= RetrySuccessFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFuncChooseRandomToWeaken;
        SkillInstance.beforeEndWholeRoundEvent -= PerformEnemyAttackFunc;
        _enemyInstance.dieEvent -= DieFunc;
        _enemyInstance.dieEvent -= DieFunc2;

        // Statuses are removed on deactivation either when removal-on-death is set with no death
        // limit, or once the counted deaths reach one more than the limit. For example, a limit of
        // 2 needs _nOfDieTime of 3.
        if (_removeAfterDieTime == 0 && _removeIfDie)
        {
            RemoveAllBomb();
        }
        else if (_removeAfterDieTime > 0 && _nOfDieTime >= _removeAfterDieTime+1)
        {
            RemoveAllBomb();
        }
    }

    void ChangePuzzleGemFunc(PuzzleGem gem, int type) {
        // Any WeakenGemStatus on the changed gem is removed, including ones this attribute did not
        // place.
        gem.RemoveStatus<WeakenGemStatus>();
    }

    void FingerDownFunc(int a, int b) {
        // Drops tracked statuses flagged AlreadySafeRemoved, so counts and saves ignore them.
        allGemStatus.RemoveAll(
            delegate(GemStatus status) {
			    if (status != null && status is WeakenGemStatus && ((WeakenGemStatus)status).AlreadySafeRemoved) {
				    return true;
			    }
			    return false;
		    });
    }

    void FingerUpFunc() {
        _NumOfBombBefore = 0;
        for (int i = 0; i < Puzzle.protectedInstance.puzzleGems.Length; i++) {
            if (Puzzle.protectedInstance.puzzleGems[i].HaveStatus(5)) {
                _NumOfBombBefore++;
            }
        }
    }

    void StartProcessPlayerRoundFunc() {
        _TempNumOfBombBefore = 0;
        for (int i = 0; i < Puzzle.protectedInstance.puzzleGems.Length; i++) {
            if (Puzzle.protectedInstance.puzzleGems[i].HaveStatus(5)) {
                _TempNumOfBombBefore++;
            }
        }
    }

    void PerformPlayerAttackFunc() {
        int _NumOfBombAfter = 0;

        allGemStatus.RemoveAll(
			delegate(GemStatus status) {
				if (status != null && status is WeakenGemStatus && ((WeakenGemStatus)status).AlreadySafeRemoved) {
					return true;
				}
				return false;
			});
        // The difference is the count at finger-up minus the count at the start of round
        // processing. For example, 6 then 4 gives 2, and with 0.15 per gem the multiplier is 1 -
        // 0.3 = 0.7. At 8 gems the result would be -0.2, so it is clamped to 0 and aim power drops
        // to zero.
        _NumOfBombAfter = _NumOfBombBefore - _TempNumOfBombBefore;

        if (_NumOfBombAfter > 0) {
            float result = 1 - _NumOfBombAfter * _weakenPercentPerGem;
            if (result < 0) result = 0;
            foreach (PlayerMonsterInstance pInstance in Labyrinth.LevelPlayerMonster) {
                pInstance.mData.mAimPower = pInstance.mData.mAimPower * result;
                pInstance.JumpDigital();
            }
        }

        // Set on every call, whether or not any aim power was reduced.
        Labyrinth.delayPlayerAttack = true;
    }

    void SeparateEnemyAttackFunc(EnemyInstance enemyInstance, ref bool canAttack, 
								  ref float additionalSeparateTime, ref float overrideDamage, ref float additionalTimeBeforeAttack) {
        PerformEnemyAttackFunc();
    }

    void SeparateEnemyAttackFunc2(EnemyInstance enemyInstance, ref bool canAttack, ref float additionalSeparateTime, 
								  ref float overrideDamage, ref float additionalTimeBeforeAttack) {
        if (_enemyInstance == enemyInstance) {
            PerformEnemyAttackFunc();
        }
    }

    void SeparateEnemyAttackFunc3(EnemyInstance enemyInstance, ref bool canAttack, ref float additionalSeparateTime, ref float overrideDamage, ref float additionalTimeBeforeAttack) {
        if (_enemyInstance == enemyInstance) {
            isAttackedThisRound = true;
        }
    }

    void AlterToPlayerDamageFunc2(ref float damage, EnemyInstance enemyInstance, int element, 
								  bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting) {
        if (!isTesting && _enemyInstance == enemyInstance) {
            isAttackedThisRound = true;
        }
    }

    void EndWholeRoundFunc2() {
        // Attack-based placement counts one attack per round in which the enemy attacked.
        // Activation time 11 counts every round.
        if ((isAttackedThisRound && (_activateTime == 7 || _activateTime == 8)) || _activateTime == 11) {
            _numTimeEnemyAttacked++;
            isAttackedThisRound = false;
            int numGemWithBomb = GetNumGemWithBomb();
            // The allowed total grows by _initialChangeActivateTime7 per counted attack and never
            // exceeds _maxChangePerAttack. For example, with 3 per attack and a maximum of 99, the
            // second attack allows 6; if 4 already exist, two are created.
            if (numGemWithBomb >= Mathf.Min(_maxChangePerAttack, _numTimeEnemyAttacked * _initialChangeActivateTime7)) return;
            for (int i = 0; i < _initialChangeActivateTime7; i++) {
                if (numGemWithBomb < Mathf.Min(_maxChangePerAttack, _numTimeEnemyAttacked * _initialChangeActivateTime7)) {
                    CreateBomb(1, true);
                }
                numGemWithBomb++;
            }
        }
    }

    void EndWholeRoundFunc() {
        // Placement happens only after the player moved gems and while the enemy has more than 1
        // HP. The AddBlock here is paired with the RemoveBlock at the end of
        // PerformEnemyAttackFunc for activation times 3 and 10.
        if (Puzzle.protectedData.haveMoved) {
            _hadChange = false;
            if (_enemyInstance.mData.mCurrentHP > 1) {
                SkillInstance.AddBlock(this);
                PerformEnemyAttackFunc();
            }
        }
    }
    void EndWholeRoundFuncChooseRandomToWeaken() {
		if (Puzzle.protectedData.haveMoved 
			&& _enemyInstance.mData.mCurrentHP > 1) {
            _hadChange = false;
            var temp = new List<int>();
            // Collects the distinct elements among the last 30 gems, other than the target
            // element. One of them is picked at random as the source that IsGemMatch accepts under
            // activation time 9. When none exists, the source becomes 0.
            for (int i = Puzzle.numOfPuzzleGem - 30; i < Puzzle.numOfPuzzleGem; i++) {
                if (!temp.Contains(Puzzle.protectedInstance.puzzleGems[i].element) && Puzzle.protectedInstance.puzzleGems[i].element != _element) {
                    temp.Add(Puzzle.protectedInstance.puzzleGems[i].element);
                }
            }

            if (temp.Count > 0) {
                _convertFromElementToElement = temp[Random.Range(0, temp.Count)];
            } else {
                _convertFromElementToElement = 0;
            }
            SkillInstance.AddBlock(this);
            PerformEnemyAttackFunc();
        }
    }

    void DieFunc(EnemyInstance ei)
    {
        if (ei == _enemyInstance)
        {
            PerformEnemyAttackFunc();
            // The handler unhooks itself, so placement on death happens once per activation.
            _enemyInstance.dieEvent -= DieFunc;
        }
    }

    void DieFunc2(EnemyInstance ei)
    {
        if (ei == _enemyInstance)
        {
            _nOfDieTime++;
            // Each activation counts at most one death, because the handler unhooks after the
            // first one.
            _enemyInstance.dieEvent -= DieFunc2;
        }
    }

    /// <summary>
    /// Used by Load to rerun placement after a delay, in seconds, for a round that was saved before
    /// its placement happened.
    /// </summary>
    IEnumerator DelayEndWholeRoundFunc(float time = 0.8f) {
        yield return new WaitForSeconds(time);
        PerformEnemyAttackFunc();
    }

    internal void PerformEnemyAttackFunc()
    {
        if (_overrideElementByType != null) {
            _element = _overrideElementByType.Value[0];
        }
        switch (_activateTime) {
            case 2: {
                    // Sixteen fixed positions within the last 30 gems. Half the time every one of
                    // them shifts up by one. The return skips the _numPerRound placement, the
                    // RemoveBlock and the save below.
                    int[] poss = { 0, 2, 4, 7, 8, 9, 12, 13, 15, 16, 19, 20, 21, 24, 26, 28 };
                    if (RandLib.Range(0f, 1f) < 0.5f) {
                        for (int i = 0; i < poss.Length; i++) {
                            poss[i]++;
                        }
                    } 
                    for (int i = 0; i < poss.Length; i++) {
                        CreateBomb(1, false, poss[i]);
                    }

                    return;
                }
            case 11:
                {
                    // Runs once: when the HP condition holds, statuses go on all 30 positions, and
                    // _activated blocks later calls. Save and Load persist _activated.
                    if (_activated) return;
                    if (_skillCondition != null && _skillCondition is SC_Enemy_HP) {
                        ((SC_Enemy_HP)_skillCondition).SetEnemyInstance(_enemyInstance);
                        _skillCondition.Activate(_enemyInstance);
                        if (_skillCondition.IsValid()) {
                            for (int i = 0; i < 30; i++) {
                                CreateBomb(1, false, i);
                                _activated = true;
                            }
                        }
                    } 
                    break;
                }
            case 12:
            case 13: {
                // Each of the five positions is i * 6 plus a shuffled column, one per row i. Those
                // gems are changed to _element and then given statuses, before the _numPerRound
                // pass below also runs.
                var cols = RandLib.Shuffle(new[]{0, 1, 2, 3, 4,5}, 6);

                var poss = new[]{-1,-1,-1,-1,-1};
                    for (int j = 0; j < cols.Length; j++) {
                        for(int i = 0; i < 5; i++)
                        {
                            poss[i] = i * 6 + cols[j];
                        }
                    }

                    Puzzle.SkillChangeElement(poss, _element, false, poss.Length, 16);

                    for (int i = 0; i < poss.Length; i++) {
                        CreateBomb(1, false, poss[i]);
                    }
                break;
            }
        }
        var numGemWithBomb = GetNumGemWithBomb();
        if (numGemWithBomb < _maxNumOfBomb) {
            // Any placement pass raises the enemy-attack wait to at least 0.6.
            if (Labyrinth.waitToPerformEnemyAttackTime < 0.6f) Labyrinth.waitToPerformEnemyAttackTime = 0.6f;

            for (int i = 0; i < _numPerRound; i++) {
                if (numGemWithBomb < _maxNumOfBomb) {
                    CreateBomb(1, false);
                }
                numGemWithBomb++;
            }
            _hadChange = true;
        }
        // Releases the block taken by the end-of-round handlers for these activation times.
        if (_activateTime == 3 || _activateTime == 9 || _activateTime == 10) {
            SkillInstance.RemoveBlock(this);
        }
        if (_activateTime == 4 || _activateTime == 8 || _activateTime == 10)
        {
            RestoreGameplay.SaveGame();
        }
    }

    bool IsGemMatch(PuzzleGem gem) {
        bool result = false;
        // -3 accepts any element held by a party monster, and -4 accepts the enemy's own element.
        // Both return before the conversion and activation-time rules below.
        if (_element == -3) {
            var l = new List<int>();
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
                if (Labyrinth.LevelPlayerMonster[i] != null && !l.Contains(Labyrinth.LevelPlayerMonster[i].mData.mElement)){
                    l.Add(Labyrinth.LevelPlayerMonster[i].mData.mElement);
                }
            }
            return l.Contains(gem.element);
        }
        if (_element == -4) {
            return gem.element ==  (_enemyInstance.mData.mElement);
        }

        // Without a conversion source, a gem matches its own element, or any gem when _element is
        // -1. A gem of the conversion source always matches.
        if (_convertFromElementToElement == -1) {
            if (gem.element == _element || _element == -1) {
                result = true;
            }
        }

        if (_convertFromElementToElement == gem.element) {
            result = true;
        }

        if (_activateTime == 9) {
            // Activation time 9 replaces the earlier result: only gems of the chosen source that
            // are not already _element.
            result = _convertFromElementToElement == gem.element && !(_element == gem.element);
        }

        if (_activateTime == 11 && _element == -5) {
            // With _element -5 under activation time 11, every gem matches while the skill
            // condition holds. This reads _skillCondition without a null check.
            if (_skillCondition.IsValid()) {
                result = true;
            }
        }

        return result;
    }

    void CreateBomb(int randSequence = 1, bool createAtStart = false, int index = -1) {
		// Nothing is placed once the player's HP is zero or below.
		if (PlayerData.instance.mCurrentHP <= 0) {
			return;
		}
        int count = 0;
        PuzzleGem[] availablePuzzleGem = new PuzzleGem[30];
        int index2 = -1;
        // Without an index, the last 30 gems are scanned from the end. Gems with no append icon,
        // that can be erased and that pass IsGemMatch are collected, and one is picked at random
        // with randSequence. With an index, the gem at that offset in the last 30 is used if free
        // and erasable, without the match check.
        if (index == -1) {
            int startIndex = Puzzle.numOfPuzzleGem - 1;
            for (int i = 0; i < 30; i++) {
                if (!Puzzle.protectedInstance.puzzleGems[startIndex].HaveAppendIcon() 
                    && Puzzle.protectedInstance.puzzleGems[startIndex].cannotBeErased.isFalse
                    && IsGemMatch(Puzzle.protectedInstance.puzzleGems[startIndex])) {
                    availablePuzzleGem[count++] = Puzzle.protectedInstance.puzzleGems[startIndex];
                }
                startIndex--;
            }
            if (count == 0) return;
            index2 = RandLib.Range(0, count, randSequence);
        } else {
            var temp = Puzzle.protectedInstance.puzzleGems[index + Puzzle.numOfPuzzleGem - 30];
            if (!temp.HaveAppendIcon() && temp.cannotBeErased.isFalse) {
                availablePuzzleGem[0] = temp;
                index2 = 0;
            }
        }

        if (index2 == -1) {
            return;
        }

        // Each gem gets its own clone of the template, and that clone is what gets tracked.
        GemStatus addedGemStatus = _gemStatus.MyClone();

        if (_convertBombGemToElement != -1) {
            // Board indexes here are row * 6 + column, the form SkillChangeElement receives.
            var gemIndex = availablePuzzleGem[index2].rowIndex * 6 + availablePuzzleGem[index2].colIndex;
            Puzzle.SkillChangeElement(new[] {gemIndex}, _convertBombGemToElement, false, 1, 16);
        }

        if (_convertFromElementToElement != -1) {
            var gemIndex = availablePuzzleGem[index2].rowIndex * 6 + availablePuzzleGem[index2].colIndex;
            // A conversion source turns the chosen gem into the target element.
            Puzzle.SkillChangeElement(new[] { gemIndex }, _element, false, 1, 16);
        }

        if (_activateTime == 1) {
            // Under activation time 1, the preemptive-strike case and the non-Freeze, non-Rock
            // case add the clone directly. For Freeze or Rock templates, placements after start
            // add the clone while the template's round is raised by one, then restore it.
            if (_withPreEmptiveStrike && !_usedPreEmptiveStrike) {
                availablePuzzleGem[index2].AddStatus(addedGemStatus);
            } else if (_gemStatus is FreezeGemStatus) {
                int round = ((FreezeGemStatus)_gemStatus).GetRound();
                if (createAtStart) {
                    availablePuzzleGem[index2].AddStatus(addedGemStatus);
                } else {
                    ((FreezeGemStatus)_gemStatus).SetRound(round + 1);
                    availablePuzzleGem[index2].AddStatus(addedGemStatus);
                    ((FreezeGemStatus)_gemStatus).SetRound(round);
                }
            } else if (_gemStatus is RockGemStatus) {
                int round = ((RockGemStatus)_gemStatus).GetRound();
                if (createAtStart) {
                    availablePuzzleGem[index2].AddStatus(addedGemStatus);
                } else {
                    ((RockGemStatus)_gemStatus).SetRound(round + 1);
                    availablePuzzleGem[index2].AddStatus(addedGemStatus);
                    ((RockGemStatus)_gemStatus).SetRound(round);
                }
            } else {
                availablePuzzleGem[index2].AddStatus(addedGemStatus);
            }
        } else {
            availablePuzzleGem[index2].AddStatus(addedGemStatus);
        }


        allGemStatus.Add(addedGemStatus);

        // The particle is spawned slightly in front of the icon and destroyed after one second.
        if (availablePuzzleGem[index2].GetAppendIconT(5) != null) {
            GameObject.Destroy(GameObject.Instantiate(AssetBank.changeElementParticleGO,
			                                          availablePuzzleGem[index2].GetAppendIconT(5).position
                                                      - new Vector3(0,0,1), Quaternion.identity), 1);
        }
    }

    int GetNumGemWithBomb() {
        int result = 0;
        int startIndex = Puzzle.numOfPuzzleGem - 1;
        for (int i = 0; i < 30; i++) {
            if (Puzzle.protectedInstance.puzzleGems[startIndex].HaveAppendIcon()) {
                for (int j = 0; j < Puzzle.protectedInstance.puzzleGems[startIndex].gemStatus.Count; j++) {
                    // Counts statuses whose runtime type equals the template's, only on the last
                    // 30 gems that carry an append icon. A gem holding two such statuses counts
                    // twice.
                    if (Puzzle.protectedInstance.puzzleGems[startIndex].gemStatus[j].GetType() == _gemStatus.GetType()) {
                        result++;
                    }
                }
            }
            startIndex--;
        }
        return result;
    }

    void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting) {
        if (_enemyInstance == enemyInstance && !isTesting) {
            switch (_activateTime) {
                case 2: {
                        // Activation time 2 places statuses only when this enemy is among the
                        // preemptive-strike enemies.
                        if (!Labyrinth.instance.preEmptiveStrikeEnemy.Contains(_enemyInstance)) return;
                        break;
                    }
            }
            PerformEnemyAttackFunc();
            if (_withPreEmptiveStrike) {
                _usedPreEmptiveStrike = true;
            }
        }
    }

    void RetrySuccessFunc() {
        // Resetting the attack count restarts the EndWholeRoundFunc2 cap at its first-attack
        // value.
        if (_willResetIfPlayerDied) {
            _numTimeEnemyAttacked = 0;
        }
    }

    /// <summary>
    /// Be careful when using it, because it potentiallly affect other new enemy attribute.
    /// </summary>
    public void RemoveAllBomb() {
        // The list is copied first, so removal can go ahead while the list changes underneath.
        var allGemStatusArray = allGemStatus.ToArray();

        for (int i = 0; i < allGemStatusArray.Length; i++) {
            if (allGemStatusArray[i] != null &&
                allGemStatusArray[i].gem != null) {

                allGemStatusArray[i].gem.RemoveStatus(allGemStatusArray[i]);
            }
        }
    }

    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        // Reserves a slot for the entry count, filled in after the positions are written.
        int id = saveArrayCounter++;

		int c = 0;

		for (int i = 0; i < allGemStatus.Count; i++) { 
			// Deactivated statuses and ones already safely removed are not saved.
			if (allGemStatus[i] != null && !allGemStatus[i].isDeactive) {
                if (!(allGemStatus[i] is WeakenGemStatus) || !((WeakenGemStatus)allGemStatus[i]).AlreadySafeRemoved)
                {
                    saveArray[saveArrayCounter++] = Puzzle.vertLineCount > 6
                                                        ? allGemStatus[i].gem.pos - (3 * 3 * 2)
                                                        : allGemStatus[i].gem.pos;
                    c++;
                }
            }
		}

        // The count slot holds the number of positions plus the four trailing fields written
        // below.
        saveArray[id] = c + 4;

        saveArray[saveArrayCounter++] = _hadChange ? 1 : 0;
        saveArray[saveArrayCounter++] = _nOfDieTime;
        saveArray[saveArrayCounter++] = _numTimeEnemyAttacked;
        saveArray[saveArrayCounter++] = _activated ? 1 : 0;
    }

    public override void Load(int[] saveArray)
    {
        // Load treats everything except the last four entries as positions, and the last four as
        // _hadChange, _nOfDieTime, _numTimeEnemyAttacked and _activated, in the order Save wrote
        // them.
        if (saveArray == null) return;

        allGemStatus.Clear();

		for (int i = 0; i < saveArray.Length - 4; i++) {
            // Save reduces positions by 18 when there are more than 6 vertical lines; add it back.
            int pos = Puzzle.vertLineCount > 6 ? saveArray[i] + (3 * 3 * 2) : saveArray[i];
            // Positions past the board are skipped. Every status on the gem with the template's
            // type is tracked again and pointed back at this list.
            if (pos < Puzzle.protectedInstance.puzzleGems.Length)
            {
                for (int j = 0; j < Puzzle.protectedInstance.puzzleGems[pos].gemStatus.Count; j++)
                {
                    if (Puzzle.protectedInstance.puzzleGems[pos].gemStatus[j].GetType() == _gemStatus.GetType())
                    {
                        var t = (WeakenGemStatus)Puzzle.protectedInstance.puzzleGems[pos].gemStatus[j];
                        t._statusCounter = allGemStatus;
                        allGemStatus.Add(Puzzle.protectedInstance.puzzleGems[pos].gemStatus[j]);
                    }
                }
            }
		}
        _hadChange = saveArray[saveArray.Length - 4] == 1 ? true : false;

        if (_activateTime == 3 || _activateTime == 9)
        {
            // A saved _hadChange of false means the end-of-round placement had not run yet, so it
            // is repeated 2.5 seconds later.
            if (!_hadChange)
            {
                CoroutineControl.instance.StartCoroutine(DelayEndWholeRoundFunc(2.5f));
            }
        }
        _nOfDieTime = saveArray[saveArray.Length - 3];
        _numTimeEnemyAttacked = saveArray[saveArray.Length - 2];
        _activated = saveArray[saveArray.Length - 1] == 1 ? true : false;
    }
}
