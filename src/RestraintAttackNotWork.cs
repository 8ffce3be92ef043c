/*
 * Cancels damage to the attached enemy from one element, picked from the enemy's own element: the
 * better element by default, or the worse one when constructed with false. It does this by hooking
 * the after-defence damage event while active.
 */
using UnityEngine;
using OBDEZA;

public class RestraintAttackNotWork : NewEnemyAttribute 
{
    bool _isBetter;

    public RestraintAttackNotWork(bool isBetter = true) {
        _isBetter = isBetter;
    }

    override protected void _Activate()
    {
        _enemyInstance.DisplayBossIcon(IconIndex.ICON087);
        SkillInstance.alterToEnemyDamageAfterDefenceEvent += _theFunction;
    }

    override protected void _DeActivate()
    {
        SkillInstance.alterToEnemyDamageAfterDefenceEvent -= _theFunction;
    }

    void _theFunction(PlayerMonsterInstance attacker, ref float damage, ref float oldDamage, int element, EnemyInstance enemyInstance, bool isTesting = false, int attackType = -1) {
        
        // Once its enemy is gone, the attribute unhooks itself instead of filtering damage any
        // longer.
        if (_enemyInstance == null) {
            DeActivate();
            return;
        }

        if (enemyInstance == _enemyInstance) {
            var n = Element.GetWorseElement(_enemyInstance.GetElement());
            if (_isBetter) {
                n = Element.GetBetterElement(_enemyInstance.GetElement());
            }

            if (n == element) {
                // Both values are zeroed together, and only when either one exceeds 1.
                if (damage > 1f || oldDamage > 1f) {
                    oldDamage = damage = 0f;
                }
            }
        }
    }
}
