/*
 * Declares global-namespace delegate types for combat and gem-erasing callbacks. Their ref
 * parameters let a handler rewrite values such as damage, element and percentages in place, and
 * the caller then reads the changed values.
 */
using UnityEngine;
using System;
using OBDEZA;
#pragma warning disable 109

/// <summary>
/// Passing element by ref lets a handler change it; overrideDamage and considerDefence are passed
/// by value, so a handler can read them but cannot change them for the caller.
/// </summary>
public delegate void VoidDelegateBeforePlayerAttackBall(EnemyInstance aimEnemy, PlayerMonsterInstance attacker, Int32 attackType, ref int element, float overrideDamage, Boolean considerDefence);
public delegate void VoidDelegateRefFloatRefFloatInt(EnemyInstance enemyInstance, ref float a, ref float b, Int32 c);
/// <summary>
/// Damage, element and ignoreElement are ref, so handlers can change each of them for the caller.
/// </summary>
public delegate void VoidDelegateRefFloatS(PlayerMonsterInstance attacker, ref float damage, ref int elemet, EnemyInstance enemyInstance, ref Boolean ignoreElement, Boolean isTesting, Int32 attackType);
public delegate void VoidDelegateRemoveEnemyAttribute(EnemyAttribute toRemoveEA);
public delegate void VoidDelegateIntBool(int a, Boolean b);
public delegate void VoidDelegateMIntArray(MIntArray a);
public delegate void VoidDelegateIntIntIntProtected(MIntParam a, MIntParam b, MIntParam c, Vector3 d, PuzzleGem[] e, ref MFloatParam percent, ref MFloatParam additonalPercentToMagnitude);
public delegate void VoidDelegateProtectedEatGem(MIntParam a, MIntParam b, MIntParam c, Vector3 d, MBoolParam _fullCharge, ref MFloatParam percent, ref MFloatParam additionalPercentToMagnitude, MIntParam originalElement, MBoolParam countAsActualErased);
public delegate void VoidDelegateIntIntIntV4(PuzzleGem[] e);

#pragma warning restore 109
