/*
 * Sets the layer of each object leaving this trigger by comparing its position with the collider's
 * vertical center.
 */
using UnityEngine;

public class CrashFever_Minigame_TopDetectionWall : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        float yPos = gameObject.GetComponent<BoxCollider2D>().bounds.center.y;
        // An object exactly at the center counts as above it.
        if (collision.gameObject.transform.position.y >= yPos)
        {
            collision.gameObject.layer = 8;
        }
        else
        {
            collision.gameObject.layer = 0;
        }
    }
}
