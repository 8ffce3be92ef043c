using UnityEngine;

/// <summary>The frame holding a view's widgets: shown as the view enters, hidden as it leaves.</summary>
public class ContainerObject : MonoBehaviour
{
	public void OnEnter(float x = 0f, float y = 0f, float delay = 0f, float time = 0f)
	{
		gameObject.SetActive(true);
	}

	public void OnExit(float x = 0f, float y = 0f, float delay = 0f, float time = 0f)
	{
		gameObject.SetActive(false);
	}
}
