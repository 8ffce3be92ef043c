/*
 * Makes a set of lit sprites pulse in alpha, starting each one delayGap seconds after the previous
 * one so the pulses are staggered.
 */
using UnityEngine;
using System.Collections;

public class WorldMap_Snow_TowerLight : MonoBehaviour
{
    public tk2dSprite baseSprite;
    public tk2dSprite[] litSprite;

    public float delayGap;
    public float animationDuration;

    void Start()
    {
        StartCoroutine(StartAnimation());
    }

    IEnumerator StartAnimation()
    {
        if (litSprite.Length > 0) {
            for (int i = 0; i < litSprite.Length; ++i) {
                ActualStartAnimation(i);
                // With three sprites and delayGap 0.5, the loops start at 0, 0.5 and 1.0 seconds.
                yield return new WaitForSeconds(delayGap);
            }
        }
    }

    void ActualStartAnimation(int index)
    {
        float displayState = 0.0f;

        // Alpha runs from 0 to 1 over animationDuration and back again, looping indefinitely; RGB
        // is kept and only alpha changes.
        iTween.ValueTo(litSprite[index].gameObject, iTween.Hash(
            "delay", 0.0f,
            "from", 0.0f,
            "to", 1.0f,
            "time", animationDuration,
            "easetype", iTween.EaseType.easeInOutQuart,
            "looptype", iTween.LoopType.pingPong,
            "onupdate", (System.Action<object>)((newVal) =>
            {
                displayState = (float)newVal;
                litSprite[index].color = new Color(litSprite[index].color.r, litSprite[index].color.g, litSprite[index].color.b, displayState);
            })
        ));
    }

    /// <summary>
    /// Stops the looping tweens on each sprite's object when this component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (litSprite.Length > 0) {
            for (int i = 0; i < litSprite.Length; ++i) {
                iTween.Stop(litSprite[i].gameObject);
            }
        }
    }
}
