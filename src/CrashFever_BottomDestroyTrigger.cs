/*
 * Destroys any runestone entering this trigger, first removing it from the minigame's pool list
 * for its element.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CrashFever_BottomDestroyTrigger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<CrashFever_Runestone>() != null)
        {
            CrashFever_Runestone collidedRunestone = collision.gameObject.GetComponent<CrashFever_Runestone>();
            // Removing before Destroy keeps the pool from holding a reference to a destroyed
            // runestone.
            CrashFever_Minigame.instance.runestonePoolList[collidedRunestone.element].Remove(collidedRunestone);           
            Destroy(collidedRunestone.gameObject);
        }
    }
}
