/*
 * Shows a boss icon when activated and, if RestoreGameplay.useNewEnemy is set, clears the
 * mini-game floor's points once while spawning an effect that travels from the floor's
 * charge-energy object to the enemy's face. A flag records that the clear has run, and it survives
 * Save and Load.
 */
using System;
using ApIWrapperNamespace;
using UnityEngine;
using Random = System.Random;

public class ClearMiniGamePointEA : NewEnemyAttribute
{
    private bool _isActive;

    public ClearMiniGamePointEA()
    {
    }

    protected override void _Activate()
    {
        if (_enemyInstance != null)
        {
            _enemyInstance.DisplayBossIcon(IconIndex.ICON275);
        }
        if (RestoreGameplay.useNewEnemy)
        {
            ClearPoint();
        }
    }

    protected override void _DeActivate()
    {
    }

    private void ClearPoint()
    {
        // Keeps the point clear and its effect to at most one run per attribute, including after
        // Load.
        if (_isActive)
        {
            return;
        }
        if (MiniGame_FloorAttribute.instance != null)
        {
            CoroutineControl.instance.StartCoroutine(MiniGame_FloorAttribute.instance.ClearPoint());
            var magicBall =
                ((GameObject)UnityEngine.Object.Instantiate(
                    Resources.Load("BossResources/RemoveAllPlayerSkillEABossEffect"))).AddComponent<MagicBall>();
            magicBall.InitAttackPlayer(MiniGame_FloorAttribute.instance.chargeEnergyBreak.transform.position,
                GUILib.cameraPosToGUICameraPos(_enemyInstance.GetFace().position), -1, 1, _enemyInstance,
                true);
        }
        // Set even when no floor instance exists, so later calls will not clear points.
        _isActive = true;
    }

    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        // Each save writes two slots and advances saveArrayCounter by 2.
        saveArray[saveArrayCounter++] = 1;
        saveArray[saveArrayCounter++] = _isActive ? 1 : 0;
    }

    public override void Load(int[] saveArray)
    {
        if (saveArray == null)
        {
            return;
        }
        // A loaded flag of 1 makes the following ClearPoint call return at once, while 0 replays
        // the clear.
        _isActive = saveArray[0] == 1;
        ClearPoint();
    }
}
