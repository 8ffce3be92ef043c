/*
 * Delegate signatures for void callbacks taking a Transform and int, or a Vector2.
 */
using UnityEngine;

public delegate void VoidDelegateTInt(Transform t, int i);
public delegate void VoidDelegateV2(Vector2 fingerPos);
