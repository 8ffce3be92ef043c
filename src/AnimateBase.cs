/*
 * Enums for animation kinds, end-of-animation actions and curve shapes, each with fixed integer
 * values.
 */
using UnityEngine;

public enum AnimateType
{
    Translate = 0,
    Scale = 1,
    Rotation = 2
}

public enum AniEndAction
{
    destroyGO = 0,
    destroyScript = 1,
    disableGO = 2,
    disableScript = 3,
    disableR = 4,
    doNothing = 5
}

public enum CurveMode
{
	vertical = 0,
	linear = 1,
	normalCurve = 2,
	smoothDampY = 3,
	pulse = 4
}
