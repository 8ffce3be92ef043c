/*
 * An empty component that adds no members to iMonoBehaviour.
 */
using UnityEngine;

public class BouncingObject : iMonoBehaviour
{
}
