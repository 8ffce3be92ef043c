using UnityEngine;

/// <summary>The game's common base for its components.</summary>
public class iMonoBehaviour : MonoBehaviour
{
}
