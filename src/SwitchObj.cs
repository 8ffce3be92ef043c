/*
 * Only holds an inspector-assigned array of GameObjects in go, with no behaviour.
 */
using UnityEngine;

public class SwitchObj : MonoBehaviour
{
    public GameObject[] go;
}
