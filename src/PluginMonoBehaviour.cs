using UnityEngine;

/// <summary>
/// Base of the components in the plug-in part (input, cameras, update pumps).
/// </summary>
public class PluginMonoBehaviour : MonoBehaviour
{
}
