using UnityEngine;

/// <summary>
/// Turns the masked rotating shaders together: the angle they share advances by speed degrees a
/// second. One instance, loaded from its prefab.
/// </summary>
public class RotateMaskedShaderGlobal : MonoBehaviour
{
	private static RotateMaskedShaderGlobal _instance;
	public float speed = 90f;
	public float angle;

	public static RotateMaskedShaderGlobal GetInstance()
	{
		if (_instance == null)
		{
			_instance = ResourcesManager.PrefabLoader.Load<RotateMaskedShaderGlobal>(ResourcesManager.PrefabLoader.ID.RotateMaskedShaderGlobal_Prefab);
		}
		return _instance;
	}

	void Update()
	{
		angle = (angle + speed * Time.deltaTime) % 360f;
	}
}
