using UnityEngine;

/// <summary>What ButtonDetection delivers presses to: the collider under the pointer.</summary>
public abstract class GUI_Button : MonoBehaviour
{
	public abstract void ButtonDownEvent(Transform hit);

	public abstract void ButtonDownWithFingerPosEvent(Vector3 point);

	public abstract void ButtonUpEvent(Transform hit, int fingerId);

	public abstract bool ButtonOverEvent(Transform hit);
}
