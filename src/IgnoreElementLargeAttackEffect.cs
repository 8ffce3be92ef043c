/*
 * On Awake spawns two separate copies of effectPrefab and keeps their transforms in effectT and
 * effect2T; Update does nothing.
 */
using UnityEngine;

public class IgnoreElementLargeAttackEffect : MonoBehaviour
{
    public GameObject effectPrefab;
    public Transform effectT;
    public Transform effect2T;
    void Awake()
    {
        effectT = GameObject.Instantiate(effectPrefab).transform;
        effect2T = GameObject.Instantiate(effectPrefab).transform;
    }
    void Update()
    {
    }
}
