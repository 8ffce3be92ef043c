/*
 * Makes attacks hit all enemies through a shared counter while active; in fever mode it also marks
 * charge slots erased this round as full and virtual.
 */
using UnityEngine;

public class SO_ForceFullAttack : SkillOutcome
{
    private bool _isFever;

    public SO_ForceFullAttack(bool isFever = false)
    {
        _isFever = isFever;
    }

    protected override void _Activate()
    {
        // A counter lets overlapping outcomes each add and remove one.
        Labyrinth.protectedData.forceAttackAllEnemy++;
        if (_isFever)
        {
            // haveErasedEachRound must be at least as long as fullCharge.
            for (int i = 0; i < Puzzle.protectedData.fullCharge.Length; ++i)
            {
                // fever mode의 경우 제거 되어 있던 모든 charge를 가상으로 활성화
                if (Puzzle.haveErasedEachRound[i])
                {
                    Puzzle.protectedData.fullCharge[i] = true;
                    Puzzle.protectedData.isVirtualFullCharge[i] = true;
                }
            }
        }
    }

    protected override void _DeActivate()
    {
        Labyrinth.protectedData.forceAttackAllEnemy--;
    }
}
