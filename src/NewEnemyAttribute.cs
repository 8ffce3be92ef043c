/*
 * Two enemy attributes that, while active, hook a static after-defence damage event and rewrite
 * the damage dealt to their own enemy. The first caps it at 1 and the second zeroes it during
 * puzzle rounds; each unhooks on deactivation.
 */
using UnityEngine;

public class AlwaysDamageOne_EA:NewEnemyAttribute
{
	protected override void _Activate ()
	{
		_enemyInstance.DisplayBossIcon (IconIndex.ICON028);
		SkillInstance.alterToEnemyDamageAfterDefenceEvent += new VoidDelegateRefFloatSS (AlterToEnemyDamageAfterDefenceFunc);
	}
	
	protected override void _DeActivate ()
	{
		// Removal works with a fresh delegate because delegates compare equal by target and
		// method.
		SkillInstance.alterToEnemyDamageAfterDefenceEvent -= new VoidDelegateRefFloatSS (AlterToEnemyDamageAfterDefenceFunc);
	}
	
	private void AlterToEnemyDamageAfterDefenceFunc (
		PlayerMonsterInstance attacker, 
		ref float damage, 
		ref float oDamage, 
		int elemet, 
		EnemyInstance enemyInstance, 
		bool isTesting, 
		int attackType)
	{
		// The event is static, so the enemy check stops other enemies being affected; 25 becomes
		// 1, 0.4 stays.
		if (enemyInstance == _enemyInstance && damage > 1f)
			damage = 1f;
	}

}

public class OnlyInstantSkillCanDamage_EA:NewEnemyAttribute{
	protected override void _Activate ()
	{
		_enemyInstance.DisplayBossIcon (IconIndex.ICON143);
		SkillInstance.alterToEnemyDamageAfterDefenceEvent += new VoidDelegateRefFloatSS (AlterToEnemyDamageAfterDefenceFunc);
	}
	
	protected override void _DeActivate ()
	{
		SkillInstance.alterToEnemyDamageAfterDefenceEvent -= new VoidDelegateRefFloatSS (AlterToEnemyDamageAfterDefenceFunc);
	}

	private void AlterToEnemyDamageAfterDefenceFunc (
		PlayerMonsterInstance attacker, 
		ref float damage, 
		ref float oDamage, 
		int elemet, 
		EnemyInstance enemyInstance, 
		bool isTesting, 
		int attackType)
	{
		// Only damage is zeroed; oDamage is left unchanged.
		if (enemyInstance == _enemyInstance && Puzzle.duringPuzzleRound)
			damage = 0;
	}

}
