/*
 * Lets an enemy drain HP: each time damage to the player from this enemy passes through
 * alterToPlayerDamageEvent, the enemy heals by a fifth of the player's max HP.
 */
using LitJson;
using UnityEngine;

public class SuckBloodHPPercentEA: EnemyAttribute {

	EnemyInstance _enemyInstance;

	public SuckBloodHPPercentEA()
	{
	}
	
	public override void Activate(EnemyInstance enemyInstance)
	{
		_enemyInstance = enemyInstance;

		_enemyInstance.dieEvent += new VoidDelegateEI(DeActivate);
		SkillInstance.exitGameplayEvent += new VoidDelegate(DeActivate);

		SkillInstance.alterToPlayerDamageEvent+= new VoidDelegateRefFloatMB1(SuckBloodHP);
	}

	public void DeActivate(EnemyInstance enemyInstance = null){
		// An evolving enemy keeps its handler attached.
		if(_enemyInstance.mData.haveEvolution){
			return;
		}
		SkillInstance.exitGameplayEvent -= new VoidDelegate(DeActivate);
		SkillInstance.alterToPlayerDamageEvent-= new VoidDelegateRefFloatMB1(SuckBloodHP);
	}

	public void SuckBloodHP(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting){
		// Nothing happens when isTesting is set, and the damage value itself is left unchanged.
		if(enemyInstance == _enemyInstance && !isTesting){
			// Example: with mMaxHP 1000, MinusPlayerHP gets -200 and the enemy heals 200.
			Labyrinth.instance.MinusPlayerHP(-0.2f * PlayerData.mMaxHP);

			_enemyInstance.Heal(0.2f * PlayerData.mMaxHP);
		}
		
	}

}
