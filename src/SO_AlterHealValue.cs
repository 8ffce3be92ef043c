/*
 * While active, a handler runs at the start of each player round and passes a negative heal, sized
 * from the healing display's pending amount and the ratio, to the healing display.
 */
using UnityEngine;

public class SO_AlterHealValue : SkillOutcome
{
    private readonly float ratio;

    public SO_AlterHealValue(float healRate)
    {
        ratio = healRate;
    }

    protected override void _Activate()
    {
        SkillInstance.startProcessPlayerRoundEvent += new VoidDelegate(StartPerformPlayerAttackFunc);
    }

    protected override void _DeActivate()
    {
        // A new delegate still unsubscribes, because delegates to the same method on the same
        // instance compare equal.
        SkillInstance.startProcessPlayerRoundEvent -= new VoidDelegate(StartPerformPlayerAttackFunc);
    }

    private void StartPerformPlayerAttackFunc()
    {
        if (Labyrinth.playerHealingDisplayHandler.aimDisplay > 0.1f)
        {
            // For example, aim 50 and ratio 0.6 pass -50*0.4+0.1 = -19.9.
            Labyrinth.playerHealingDisplayHandler.GetHeal(-Labyrinth.playerHealingDisplayHandler.aimDisplay * (1f - ratio) + 0.1f, false, false, false);
        }
    }
}
