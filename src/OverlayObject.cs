/*
 * Spawns an overlay from a prefab held by Boot_Prefab_Library, then lets callers place it, tint
 * its renderer's material, and change its alpha, either animated through iTween or set at once.
 */
using System;
using UnityEngine;

public class OverlayObject : iMonoBehaviour
{
    public static OverlayObject Create()
    {
        return (Instantiate(Boot_Prefab_Library.instance.p_OverlayObject) as GameObject).GetComponent<OverlayObject>();
    }

    public void Setup(Vector3 globlePosition)
    {
        transform.position = globlePosition;
    }

    public void Setup(Color color)
    {
        renderer.material.color = color;
    }

    public void Setup(Vector3 globlePosition, Color color)
    {
        Setup(globlePosition);
        renderer.material.color = color;
    }

    public void FadeTo(float alpha, float time, float delay, Action onComplete = null)
    {
        iTween.FadeTo(gameObject, iTween.Hash(
            "a",
            alpha,
            "time",
            time,
            "delay",
            delay,
            "oncomplete",
            new Action<object>(newVal =>
            {
                // The callback is optional; iTween's argument is ignored and the action runs only
                // when one was given.
                if (onComplete != null)
                    onComplete();
            })
        ));
    }

    public void ForceTo(float alpha)
    {
        // Color is a struct, so it is copied, its alpha edited, then assigned back.
        var newColor = renderer.material.color;
        newColor.a = alpha;
        renderer.material.color = newColor;
    }
}
