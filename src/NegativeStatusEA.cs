using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class  NegativeStatusEA:NewEnemyAttribute
{
	public enum ActivateAt
	{
		EnterBattleZone		        = 0,
		AfterToPlayerDamage	        = 1,
		DeadOfEnemy			        = 2,
		Immediate 			        = 3,
        AfterToPlayerDamage_PreEmptiveStrike = 4
    };

	public enum Type
	{
		DecreaseAttack              = 0,// Decrease attack
		PlayerImmediateDie          = 1,// Player immediate die when the round ends (immunity by safeguard)
		DecreaseHP                  = 2,// Decrease hp maximum(immunity by braveHeart)
		DecreaseMoveGemTime         = 3,// Decrease the move gem time (weakness by increaseMoveGemTime)
		MoveGemBossSkill            = 4,// if player failed swiping the puzzle designated, the boss will attack many many times
		CannotEraseWaterGem			= 5,// Player cannot erase any water gem
		CannotEraseFireGem			= 6,// Player cannot erase any fire gem
		CannotEraseGrassGem			= 7,// Player cannot erase any grass gem
		CannotEraseLightGem			= 8,// Player cannot erase any light gem
		CannotEraseDarkGem			= 9,// Player cannot erase any dark gem
		CannotEraseHeartGem			= 10,// Player cannot erase any heart gem
        NoDamageToEnemyFireDark     = 11,// Player will attack enemy fire/dark with no damage
        IgnorePassiveSkill          = 12,// Player master will no work
        NoAttackAndHealForNumCombo  = 13,// Player have to erase needed combo off the designated color gem
		DecreaseRecover				= 14,// Decrease the recovering hp.
		PoisonStatus				= 15,// The player monster can erase the poison gem to recover the hp.
		EraseGemDecreaseAttack		= 16,// Giving remaining gems will decrease the player atk.
		IncreaseAttackWater				= 17,// Increase the monster atk by the player’s status break.
		IncreaseAttackFire				= 18,// Increase the monster atk by the player’s status break.
		IncreaseAttackGrass				= 19,// Increase the monster atk by the player’s status break.
		IncreaseAttackLight				= 20,// Increase the monster atk by the player’s status break.
		IncreaseAttackDark				= 21,// Increase the monster atk by the player’s status break.
		IncreaseAttackHuman				= 22,// Increase the monster atk by the player’s status break.
		IncreaseAttackOrc				= 23,// Increase the monster atk by the player’s status break.
		IncreaseAttackElf				= 24,// Increase the monster atk by the player’s status break.
		IncreaseAttackDragon			= 25,// Increase the monster atk by the player’s status break.
		IncreaseAttackGod				= 26,// Increase the monster atk by the player’s status break.
		IncreaseAttackDevil				= 27,// Increase the monster atk by the player’s status break.
		IncreaseMoveGemTime			= 28,// Increase the player’s puzzle time.
		DecreaseAttackWater				= 29,// Decrease the monster atk because the player did not erase water gems.
		SetMoveGemTime				= 30,// Set a certain player’s puzzle time.
		DecreaseAttackFire				= 31,// Decrease the monster atk because the player did not erase fire gems.
		DecreaseAttackGrass				= 32,// Decrease the monster atk because the player did not erase grass gems.
		DecreaseAttackLight				= 33,// Decrease the monster atk because the player did not erase light gems.
		DecreaseAttackDark				= 34,// Decrease the monster atk because the player did not erase dark gems.
		DecreaseAttackHuman				= 35,// Decrease the monster atk because the player did not erase human gems.
		DecreaseAttackOrc				= 36,// Decrease the monster atk because the player did not erase orc gems.
		DecreaseAttackElf				= 37,// Decrease the monster atk because the player did not erase elf gems.
		DecreaseAttackDragon				= 38,// Decrease the monster atk because the player did not erase dragon gems.
		DecreaseAttackGod				= 39,// Decrease the monster atk because the player did not erase god gems.
		DecreaseAttackDevil				= 40,// Decrease the monster atk because the player did not erase devil gems.
		PlayerMonsterStatus			= 41// Player monster atrribute is decreased all. because the player monster’s status break.

    };




    bool _isShouldAddStatus = false;
	
	readonly Type _type;
	readonly ActivateAt _activateTime;
	readonly IconIndex _enemyStatusIcon;
	readonly IconIndex _playerStatusIcon;
    readonly public SkillOutcome _skillOutcome;

    SkillCondition _skillCondition = null;
	int _afterToPlayerDamageTurnCount = 0;
    
    #region create
    /// <summary>
    /// Stays -1 when a constructor without multiEAIndex is used. That value is passed on to every
    /// PlayerNegativeStatus.
    /// </summary>
    readonly OBDEZA.MIntParam _e_multiEAIndex = new OBDEZA.MIntParam(-1);
    readonly OBDEZA.MIntParam _e_id = new OBDEZA.MIntParam();
    readonly OBDEZA.MIntParam _e_minimumRound = new OBDEZA.MIntParam();
    readonly OBDEZA.MIntParam _e_maximumRound = new OBDEZA.MIntParam();
    readonly OBDEZA.MIntParam _e_outputRound = new OBDEZA.MIntParam();
    //if no multiEAIndex is assigned, index will be -1
    public NegativeStatusEA(
        int id,
        IconIndex enemyStatusIcon,
        IconIndex playerStatusIcon,
        Type type, ActivateAt activateTime,
        SkillOutcome skillOutcome = null,
        int minimumRound = 3,
        int maximumRound = 5,
		bool addStatusAnayWay = false)
    {
        _id = id;
        this._enemyStatusIcon = enemyStatusIcon;
        this._playerStatusIcon = playerStatusIcon;
        this._type = type;
        this._activateTime = activateTime;
        this._skillOutcome = skillOutcome;
        this._minimumRound = minimumRound;
        this._maximumRound = maximumRound;
        
        _afterToPlayerDamageTurnCount = 0;
		_addStatusAnayWay = addStatusAnayWay;
    } 

    public NegativeStatusEA(
        int id,
        IconIndex enemyStatusIcon,
        IconIndex playerStatusIcon,
    int type, int activateTime,
    SkillOutcome skillOutcome = null,
    int minimumRound = 3,
    int maximumRound = 5,
		bool addStatusAnayWay = false)
    {
        _id = id;
        this._enemyStatusIcon = enemyStatusIcon;
        this._playerStatusIcon = playerStatusIcon;
        // The int casts are not range-checked. A value with no matching ActivateAt member hits no
        // case in _Activate, so the trait then does nothing.
        this._type = (Type)type;
        this._activateTime = (ActivateAt)activateTime;
        this._skillOutcome = skillOutcome;
        this._minimumRound = minimumRound;
        this._maximumRound = maximumRound;

        _afterToPlayerDamageTurnCount = 0;
		_addStatusAnayWay = addStatusAnayWay;
    }


    public NegativeStatusEA(
        int id,
        int multiEAIndex,
        IconIndex enemyStatusIcon,
        IconIndex playerStatusIcon,
        Type type, ActivateAt activateTime,
        SkillOutcome skillOutcome = null,
        int minimumRound = 3,
        int maximumRound = 5,
		bool addStatusAnayWay = false)
    {
        _id = id;
        this._enemyStatusIcon = enemyStatusIcon;
        this._playerStatusIcon = playerStatusIcon;
        this._type = type;
        this._activateTime = activateTime;
        this._skillOutcome = skillOutcome;
        this._minimumRound = minimumRound;
        this._maximumRound = maximumRound;
        _multiEAIndex = multiEAIndex;
        _afterToPlayerDamageTurnCount = 0;
		_addStatusAnayWay = addStatusAnayWay;
    }

    public NegativeStatusEA(
        int id,
        int multiEAIndex,
        IconIndex enemyStatusIcon,
        IconIndex playerStatusIcon,
    int type, int activateTime,
    SkillOutcome skillOutcome = null,
    int minimumRound = 3,
    int maximumRound = 5,
		bool addStatusAnayWay = false)
    {
        _id = id;
        this._enemyStatusIcon = enemyStatusIcon;
        this._playerStatusIcon = playerStatusIcon;
        this._type = (Type)type;
        this._activateTime = (ActivateAt)activateTime;
        this._skillOutcome = skillOutcome;
        this._minimumRound = minimumRound;
        this._maximumRound = maximumRound;
        _multiEAIndex = multiEAIndex;
        _afterToPlayerDamageTurnCount = 0;
		_addStatusAnayWay = addStatusAnayWay;
    }

    /// <summary>
    /// Only the first SkillOutcome and the first SkillCondition of the pair are used. A null or
    /// empty pair leaves both null.
    /// </summary>
    public NegativeStatusEA(
        int id,
        IconIndex enemyStatusIcon,
        IconIndex playerStatusIcon,
    int type, int activateTime,
    SkillOutcomePair skillOutcomePair,
    int minimumRound = 3,
    int maximumRound = 5,
        int multiEAIndex = -1,
		bool addStatusAnayWay = false
    )
    {
        _id = id;
        this._enemyStatusIcon = enemyStatusIcon;
        this._playerStatusIcon = playerStatusIcon;
        this._type = (Type)type;
        this._activateTime = (ActivateAt)activateTime;
        if (skillOutcomePair != null)
        {
            if (skillOutcomePair._skillOutcomes != null && skillOutcomePair._skillOutcomes.Length > 0)
            {
                this._skillOutcome = skillOutcomePair._skillOutcomes[0];
            }

            if (skillOutcomePair._skillCondition != null && skillOutcomePair._skillCondition.Length > 0)
            {
                _skillCondition = skillOutcomePair._skillCondition[0];
            }
        }
        this._minimumRound = minimumRound;
        this._maximumRound = maximumRound;
        _multiEAIndex = multiEAIndex;
        _afterToPlayerDamageTurnCount = 0;
		_addStatusAnayWay = addStatusAnayWay;
    }
    /// <summary>
    /// Stored values live in MH.MIntParam fields and are reached through these properties.
    /// </summary>
    int _multiEAIndex
    {
        get { return _e_multiEAIndex.Value; }
        set { _e_multiEAIndex.Value = value; }
    }
    int _id
    {
        get { return _e_id.Value; }
        set { _e_id.Value = value; }
    }
    int _minimumRound
    {
        get { return _e_minimumRound.Value; }
        set { _e_minimumRound.Value = value; }
    }
    int _maximumRound
    {
        get { return _e_maximumRound.Value; }
        set { _e_maximumRound.Value = value; }
    }
    int _outputRound
    {
        get { return _e_outputRound.Value; }
        set { _e_outputRound.Value = value; }
    }
    #endregion

    #region Override
    protected override void _Activate()
    {
        if (_enemyStatusIcon != IconIndex.NONE)
        {
            _enemyInstance.DisplayBossIcon(_enemyStatusIcon);
        }

		// Must run before the switch, because the effect branches below read the flags it sets.
		InitShowEffectBool();
        switch (_activateTime)
        {
            case ActivateAt.EnterBattleZone:
                // Entering the battle zone only adds a status when RestoreGameplay.useNewEnemy is
                // set. Otherwise it only places the poison dragon field effect.
                if (RestoreGameplay.useNewEnemy)
                {
                    UpdateOutputRound();

                    if (_showRoarEffect)
                    {
                        // StartCoroutine runs InitEffect up to its first yield before
                        // AddPlayerStatus is called. The status is therefore added while the
                        // effect is still playing.
                        CoroutineControl.instance.StartCoroutine(InitEffect());
                    }

                    AddPlayerStatus(_outputRound);
                }
                else
                {
                    if (_showPoisonDragonEffect)
                    {
                        InitEffect2();
                    }
                }
                break;
            case ActivateAt.AfterToPlayerDamage:
                SkillInstance.alterToPlayerDamageEvent += AlterToPlayerHPDamageFunc;
                SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
                break;
            case ActivateAt.AfterToPlayerDamage_PreEmptiveStrike:
                SkillInstance.preEmptiveStrikeEnemyEvent += PreEmptiveStrikeEnemyFunc;
                SkillInstance.alterToPlayerDamageEvent += AlterToPlayerHPDamageFunc;
                SkillInstance.startMoveGemEvent += StartMoveGemFunc;
                break;
            case ActivateAt.DeadOfEnemy:
                _enemyInstance.dieEvent += DieFunc;
                break;
            case ActivateAt.Immediate:
                UpdateOutputRound();

                if (_showRoarEffect)
                {
                    CoroutineControl.instance.StartCoroutine(InitEffect());
                }

                AddPlayerStatus(_outputRound);
                break;
        }
    }


    protected override void _DeActivate()
    {
        // Removing a handler that was never added is a no-op for C# events, so all of them are
        // removed whatever _activateTime was.
        SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerHPDamageFunc;
        SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
        SkillInstance.preEmptiveStrikeEnemyEvent -= PreEmptiveStrikeEnemyFunc;
        SkillInstance.startMoveGemEvent -= StartMoveGemFunc;
        _enemyInstance.dieEvent -= DieFunc;
        if (_boss5thEffect != null)
        {
            ParticleSystem[] getPS_GroupArray = _boss5thEffect.GetComponentsInChildren<ParticleSystem>();
            if (getPS_GroupArray != null)
            {
                for (int i = 0; i < getPS_GroupArray.Length; i++)
                {
                    getPS_GroupArray[i].Stop();
                }
            }

            // The particles are stopped first. The two-second delay lets the effect fade out
            // before the object is removed.
            GameObject.Destroy(_boss5thEffect, 2f);
        }
    }
    #endregion

    bool _preEmptiveStrikeAttacked = false;
    /// <summary>
    /// Only this enemy's own pre-emptive strike arms the immediate path.
    /// </summary>
    void PreEmptiveStrikeEnemyFunc(EnemyInstance enemyInstance)
    {
        if (enemyInstance == _enemyInstance)
        {
            _preEmptiveStrikeAttacked = true;
        }
    }

    void StartMoveGemFunc()
    {
        _preEmptiveStrikeAttacked = false;
    }

	void AlterToPlayerHPDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
        // Test damage calls and other enemies' hits neither apply nor count this status.
        if (enemyInstance == _enemyInstance && !isTesting)
        {
            // A hit that follows this enemy's pre-emptive strike applies the status at once and
            // skips the pending flag. The strike flag stays set until the next StartMoveGemFunc
            // clears it.
            if (_activateTime == ActivateAt.AfterToPlayerDamage_PreEmptiveStrike && _preEmptiveStrikeAttacked)
            {
                UpdateOutputRound();
                if (_showRoarEffect)
                {
                    CoroutineControl.instance.StartCoroutine(InitEffect());
                }
                AddPlayerStatus(_outputRound);

                //Add new enemy - save negative status to avoid reset it
                //it's a optional step
                RestoreGameplay.SaveGame(false);

                return;
            }
            // A hit outside the pre-emptive path only marks the status as pending. It is applied
            // in BeforeEndWholeRoundFunc, so several hits in one round still add one status.
            _isShouldAddStatus = true;
            // Counts every qualifying hit for the whole battle. The value is passed into each
            // PlayerNegativeStatus and is the only value saved.
            _afterToPlayerDamageTurnCount++;
        }

        //Add new enemy - save negative status to avoid reset it
        //it's a optional step
        RestoreGameplay.SaveGame(false);
    }

	void BeforeEndWholeRoundFunc()
	{
		if (_isShouldAddStatus && CheckCanActivate())
		{
			UpdateOutputRound();
			// Adds one round over the rolled value, so a roll of 4 gives the player a 5-round
			// status. This path only runs from the round-end event.
			AddPlayerStatus(_outputRound + 1);
		}
		// The pending flag is always cleared at round end, even when the status was refused, so a
		// refused hit never carries over to a later round.
		_isShouldAddStatus = false;
	}

	void DieFunc(EnemyInstance ei)
	{
		if (CheckCanActivate())
		{
			UpdateOutputRound();
			if (Puzzle.duringPuzzleRound)
			{
				_outputRound++;
			}
			AddPlayerStatus(_outputRound);
		}
	}

    protected void AddPlayerStatus(int outputRound)
    {
        // The duplicate and HP check runs here even when the caller has already checked, so every
        // path is filtered the same way.
        if (CheckCanActivate())
        {
            // Ids 1654 to 1657, 3055 and 3056 ignore the SkillOutcome given to the constructor.
            // They get a whole-team SO_IncreaseAbility built from a fixed sequence instead. The
            // other ids pass _skillOutcome as is, which may be null.
            if (_id != 1654 && _id != 1655 && _id != 1656 && _id != 1657 && _id != 3055 && _id != 3056)
            {
                SkillInstance.lab.AddStatus(new PlayerNegativeStatus(outputRound, _id, null, _playerStatusIcon, (int)_type, _skillOutcome, _multiEAIndex, _afterToPlayerDamageTurnCount), true);
            }
            else if (_id == 3055)
            {
                SkillInstance.lab.AddStatus(new PlayerNegativeStatus(outputRound, _id, null, _playerStatusIcon, (int)_type, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, null, new FloatBasedOnInputSequence(new float[] { 1, 0.8f, 0.6f, 0.4f, 0.2f, 0 }), null, null), _multiEAIndex, _afterToPlayerDamageTurnCount), true);
            }
            else if (_id == 3056)
            {
                SkillInstance.lab.AddStatus(new PlayerNegativeStatus(outputRound, _id, null, _playerStatusIcon, (int)_type, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, null, new FloatBasedOnInputSequence(new float[] { 1, 0.75f, 0.5f, 0.25f, 0f }), null, null), _multiEAIndex, _afterToPlayerDamageTurnCount), true);
            }
            else if (_id == 1657)
            {
                SkillInstance.lab.AddStatus(new PlayerNegativeStatus(outputRound, _id, null, _playerStatusIcon, (int)_type, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, null, new FloatBasedOnInputSequence(new float[] { 1, 0.75f, 0.5f, 0.25f, 0.01f }), null, null), _multiEAIndex, _afterToPlayerDamageTurnCount), true);
            }
            else
            {
                SkillInstance.lab.AddStatus(new PlayerNegativeStatus(outputRound, _id, null, _playerStatusIcon, (int)_type, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, null, new FloatBasedOnInputSequence(new float[] { 1, 0.8f, 0.6f, 0.4f, 0.2f, 0.01f }), null, null),  _multiEAIndex, _afterToPlayerDamageTurnCount), true);
            }
        }
    }

    protected bool CheckCanActivate()
    {
        // A player at or below 0.1 HP gets no new status, whichever path called this.
        if (PlayerData.instance.mCurrentHP <= 0.1f) return false;
        PlayerStatus[] pss = Labyrinth.GetPlayerStatus(new int[] { 97 });
        for (int i = 0; i < pss.Length; i++)
        {
            PlayerNegativeStatus pns = (PlayerNegativeStatus) pss[i];
            if (pns._type == (int) _type)
            {
				if (_addStatusAnayWay) 
				{
					return true;
				}

                //Add new enemy - can add the same new enemy status before using restoration
                if (!(_id == 1654 || _id == 1655 || _id == 1656 || _id == 1657))
                {
                    return false;
                }
                return true;
            }
        }
        return true;
    }

    protected void UpdateOutputRound()
    {
        if (_minimumRound == _maximumRound)
        {
            _outputRound = _minimumRound;
        }
        else
        {
            // When min and max differ, the upper bound passed is _maximumRound + 1, e.g. 6 with
            // the default maximum of 5.
            _outputRound = RandLib.Range(_minimumRound, _maximumRound + 1);
        }
    }

	public SkillCondition GetSkillCondition()
	{
		return _skillCondition;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        // Writes two ints: a leading 1, then the counter. Load reads only the counter, from index
        // 0 of the array it receives.
        saveArray[saveArrayCounter++] = 1;
        saveArray[saveArrayCounter++] = _afterToPlayerDamageTurnCount;
    }

    public override void Load(int[] saveArray)
    {
        _afterToPlayerDamageTurnCount = saveArray[0];
    }

    /// <summary>
    /// Roar sequence. The block object, the hidden enemy renderer and useSpBossEffect stay in place
    /// until the last wait ends. Without the poison dragon flag the timed part lasts 2.3 seconds
    /// plus wait1. With it, 1.5 + 0.2 + 0.3 + 2 = 4 seconds plus wait1.
    /// </summary>
    public IEnumerator InitEffect()
    {
        GameObject blockGO = SkillInstance.AddBlock();
        _enemyInstance.myR.enabled = false;
        Labyrinth.useSpBossEffect = true;
        
        GameObject firstEffect = GameObject.Instantiate(Resources.Load("DeadField/DeadFieldForBegin"), _enemyInstance.effectPos, _enemyInstance.monsterFaceT.rotation) as GameObject;
        ParticleSystem[] firstEffectPSGroup = firstEffect.GetComponentsInChildren<ParticleSystem>();
        if (_showPoisonDragonEffect)
        {
            // Indexes 1 and 2 require the DeadFieldForBegin prefab to hold at least three particle
            // systems.
            firstEffectPSGroup[1].Play();
            yield return new WaitForSeconds(1.5f);
        }

        Transform finalMonster_t = Labyrinth.Draw3DEnemyWithShadow(_enemyInstance.mData.mData.monsterId, _enemyInstance.x);
        finalMonster_t.position = _enemyInstance.effectPos;
        finalMonster_t.rotation = _enemyInstance.monsterFaceT.rotation;
        finalMonster_t.gameObject.AddComponent<Animate_Color>().init(new Color[] { new Color(0, 0, 0, 0), new Color(1, 1, 1, 1) }, 0.25f, MoonshineFramework.CurveMode.Fade, 0.25f, MoonshineFramework.AniEndAction.NONE);

        if (_showPoisonDragonEffect)
        {
            firstEffectPSGroup[1].Stop();
            yield return new WaitForSeconds(0.2f);
        }

        firstEffectPSGroup[2].Play();
        yield return new WaitForSeconds(0.3f);
        if (_showPoisonDragonEffect)
        {
            firstEffectPSGroup[1].Stop();
        }
        _enemyInstance.myR.enabled = true;

        GameObject howlEffect = GameObject.Instantiate(Resources.Load("DeadField/Howl"), _enemyInstance.effectPos, _enemyInstance.monsterFaceT.rotation) as GameObject;

        if (_showPoisonDragonEffect)
        {
            InitEffect2();
        }

        if (!Native.SystemInformation.IsLowEndDevice)
        {
            LabyrinthCamera.thisCamera.GetComponent<MotionBlur>().enabled = true;
        }

        Animate_Vibrate vibrateAni = LabyrinthCamera.thisCamera.gameObject.AddComponent<Animate_Vibrate>();
        vibrateAni.init(0.001f, 35, 0.0075f, 2.9f, MoonshineFramework.AniEndAction.NONE);
        vibrateAni.timeScale = 1.2f;
        vibrateAni.distanceScale = 0.75f;
        vibrateAni.enabled = true;

        Puzzle.SetBsoardVibrate();
        if (_showPoisonDragonEffect)
            Puzzle.boardVibrate();

        yield return new WaitForSeconds(2f);
        Labyrinth.waitToPerformEnemyAttackTime = -1;
        yield return CoroutineControl.wait1;
        Labyrinth.useSpBossEffect = false;

        GameObject.Destroy(firstEffect);
        GameObject.Destroy(howlEffect);
        GameObject.Destroy(finalMonster_t.gameObject);
        LabyrinthCamera.thisCamera.GetComponent<MotionBlur>().enabled = false;
        GameObject.Destroy(vibrateAni);
        // The block object is destroyed last, after every effect object it covers.
        GameObject.Destroy(blockGO);
    }

    GameObject _boss5thEffect = null;
    
    void InitEffect2()
    {
        _boss5thEffect = GameObject.Instantiate(Resources.Load("DeadField/DeadField"), _enemyInstance.effectPos, _enemyInstance.monsterFaceT.rotation) as GameObject;
        _boss5thEffect.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;
    }

    bool _showPoisonDragonEffect = false;
    bool _showRoarEffect = false;
	bool _addStatusAnayWay = false;

	void InitShowEffectBool()
    {
        // Id 666 appears in both arrays, so it shows the poison dragon effect and the roar.
        int[] showSPBossPoisonDragonEffectEnemyArray = new int[] { 666 };
        if (showSPBossPoisonDragonEffectEnemyArray.Contains(_id))
        {
            _showPoisonDragonEffect = true;
        }

        // Flags are only ever set to true here, never cleared, so calling this again cannot turn
        // an effect off.
        int[] showSPBossRoarArray = new int[] { 549, 550, 622, 666, 884, 1201, 1460, 1617,2166,2167,2168,2169,2170,3005 };
        if (showSPBossRoarArray.Contains(_id))
        {
            _showRoarEffect = true;
        }
    }
}
