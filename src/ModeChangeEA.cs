/*
 * Gives an enemy three switching combat modes. Activation stores the enemy, hooks it into
 * SkillInstance's damage, attack and end-of-round events, and spawns a mode effect. The mode
 * changes in ModeChange at the end of each whole round and is read by the damage and attack
 * handlers. Save and Load persist the turn flag and mode.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LitJson;
using UnityEngine;

public class ModeChangeEA: EnemyAttribute {

	EnemyInstance _enemyInstance;

	/// <summary>
	/// 1 raises damage to the player, 2 halves damage to this enemy, 3 adds a second attack and
	/// lowers damage to the player.
	/// </summary>
	int mode = 1;

	bool isAttackTurn = true;

	GameObject modeEffect;
	public ModeChangeEA()
	{
	}
	
	public override void Activate(EnemyInstance enemyInstance)
	{
		_enemyInstance = enemyInstance;

		_enemyInstance.dieEvent += new VoidDelegateEI(DeActivate);
		SkillInstance.exitGameplayEvent += new VoidDelegate(DeActivate);

		SkillInstance.alterToEnemyDamageEvent += DefenceMode;
		SkillInstance.alterToPlayerDamageEvent += AttackUpMode;
		SkillInstance.separateEnemyAttackEvent += new VoidDelegateEIBoolRefFloat(DoubleAttackMode);
		SkillInstance.endWholeRoundEvent+= ModeChange;

		modeEffect = Instantiate(Resources.Load("ModeChange"), MingParticleBank.instance.EffectPos_T.position, Quaternion.Euler(MingParticleBank.instance.EffectPos_T.eulerAngles)) as GameObject;
		modeEffect.transform.Translate(0,0,1.3f);
		ModeEffect.instance.SetEffect(mode);
	}

	public void DeActivate(EnemyInstance enemyInstance = null){
		// An evolving enemy keeps its handlers attached.
		if(_enemyInstance.mData.haveEvolution){
			return;
		}
		ModeEffect.instance.RemoveEffect();

		SkillInstance.exitGameplayEvent -= new VoidDelegate(DeActivate);

		SkillInstance.alterToEnemyDamageEvent -= DefenceMode;
		SkillInstance.alterToPlayerDamageEvent -= AttackUpMode;
		SkillInstance.separateEnemyAttackEvent -= new VoidDelegateEIBoolRefFloat(DoubleAttackMode);
		SkillInstance.endWholeRoundEvent-= ModeChange;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// The leading 2 is written before the two values; Load reads its values from index 0, so
		// it expects the array without that entry.
		saveArray[saveArrayCounter++] = 2;
		saveArray[saveArrayCounter++] = isAttackTurn?1:0;
		saveArray[saveArrayCounter++] = mode;
	}

	public override void Load(int[] saveArray)
	{
		isAttackTurn = saveArray[0] != 0;
		mode = saveArray[1];

		ModeEffect.instance.SetEffect(mode);
	}

	public void ModeChange(){
		if(_enemyInstance == null){
			DeActivate(null);
			return;
		}
		// The flag toggles, but is forced back to true unless mReadyRound + 1 equals
		// mTotalReadyRound, so a new mode is rolled only in that round.
		isAttackTurn = !isAttackTurn;
		if(_enemyInstance.mData.mReadyRound + 1 != _enemyInstance.mData.mTotalReadyRound)
		{
			isAttackTurn = true;
		}
			
		int lastMode=mode;

		if(!isAttackTurn){
			mode = RandLib.Range(1,4,1);
		}

		// The effect is refreshed only when the mode changed.
		if(lastMode != mode){
			ModeEffect.instance.SetEffect(mode);
		}
	}

	void AttackUpMode(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting){
		// Example: 100 damage becomes 150 in mode 1 and 80 in mode 3.
		if(enemyInstance == _enemyInstance){
			if(mode == 1){
				damage = damage * 1.5f;
			}else if(mode == 3){
				damage = damage *0.8f;
			}
		}
	}

	void DefenceMode(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting = false, int attackType = -1){
		if(mode == 2 && enemyInstance == _enemyInstance){
			damage = damage / 2;
		}
	}

	void DoubleAttackMode(EnemyInstance enemyInstance, ref bool enemyStillPerformAttack, ref float additionalSeparateTime, ref float overrideDamage, ref float additionalTimeBeforeAttack){
		if(mode==3 && enemyInstance == _enemyInstance){
			// The extra 0.2 seconds matches the delay before the second attack below.
			additionalSeparateTime = additionalSeparateTime + 0.2f;
			CoroutineControl.instance.StartCoroutine(StartAdditionalEnemyAttack());
		}
	}

	private IEnumerator StartAdditionalEnemyAttack(){
		yield return new WaitForSeconds(0.2f);
		// The second attack is skipped if the enemy died, is waiting to die or is hidden during
		// the delay.
		if(!_enemyInstance.isDead && !_enemyInstance.waitingToDie && ! _enemyInstance.hided)
			Labyrinth.instance.EnemyStartAttack(_enemyInstance);
	}

}
