/*
 * Gives the enemy a second element, its original one, while active, and keeps its current element
 * as primary; deactivating clears the secondary to -1.
 */
using UnityEngine;

public class SO_AddSecondaryElement : SkillOutcome
{
    public SO_AddSecondaryElement()
    {
    }

    protected override void _Activate()
    {
        // A negative secondary means none is set, so an existing secondary is left untouched.
        if (_enemyInstance != null && _enemyInstance.mData.secondaryElement < 0)
        {
            _enemyInstance.mData.primaryElement = _enemyInstance.mData.mElement;
            _enemyInstance.mData.secondaryElement = _enemyInstance.mData.mOriElement;
        }
    }

    protected override void _DeActivate()
    {
        if (_enemyInstance != null)
        {
            _enemyInstance.mData.secondaryElement = -1;
        }
    }
}
