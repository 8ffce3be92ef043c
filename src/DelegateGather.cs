/*
 * Shared delegate signatures for callbacks and events, grouped by return and parameter types; the
 * ref parameters let each handler change the caller's value in place.
 */
using UnityEngine;

#region Save

/// <summary>
/// Matches the Save overrides: each writer appends its values at saveCounter and advances it
/// through ref, so writers can share one array in turn.
/// </summary>
public delegate void SaveDelegate(int[] saveArray, ref int saveCounter);

#endregion

#region Int

public delegate void VoidDelegateIntInt(int a, int b);
public delegate void VoidDelegateIntIntRefbool(int a, int b, ref bool c);
public delegate void VoidDelegateIntIntV3(int a, int b, Vector3 c);

#endregion

#region Float

public delegate void VoidDelegateF(float a);
public delegate void VoidDelegateFF(float a, float b);
public delegate float FloatDelegateFloat(float a);

#endregion

#region Bool

public delegate bool BoolDelegate();
public delegate bool BoolDelegateT(Transform t);
public delegate bool IntDelegate();
public delegate bool IntDelegateT(Transform t);

#endregion

#region void

public delegate void VoidDelegate();
public delegate void VoidDelegateObj(object obj);
public delegate void VoidDelegateT(Transform t);
public delegate void VoidDelegateRefBool(ref bool b);
public delegate void VoidDelegateRefInt(ref int a);
public delegate void VoidDelegateRefFloat(ref float a);
public delegate void VoidDelegateRefFloatBool(ref float a, bool b);

#endregion
