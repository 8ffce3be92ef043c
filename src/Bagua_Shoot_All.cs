/*
 * Plays a short one-shot effect: the object is attached to the shared effect anchor, slid along
 * local z, and its two renderers are faded by alpha curves. A coroutine then detaches the glow,
 * moves it into GUI camera space and widens it, then destroys it on its own timer. The curves and
 * the coroutine all start from EffectInit, so the timings below are measured from that call.
 */
using UnityEngine;
using System.Collections;

public class Bagua_Shoot_All : GamePlayEffectBase {

    public Transform bagua_T;
    public Transform bagua_Glow_T;

    override public void EffectInit()
    {
        transform.localPosition = MingParticleBank.instance.EffectPos_T.position;
        transform.parent = MingParticleBank.instance.EffectPos_T;
        transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

        // Moves the effect along local z from -1 back to -1.2, then forward to 0.3 by 0.25s,
        // through SetLocalPosZ. The end of the curve destroys the GameObject.
        AniController Ani_Pos01 = AniLib.Self_AniCurve(
          new VoidDelegateFloatRefBool(SetLocalPosZ),
          new Keyframe(0.0f, -1.0f), //Start Value  
          new Keyframe(0.1f, -1.2f),
          new Keyframe(0.25f, 0.3f));  //0.25秒的時候到終點  
        Ani_Pos01.CreateEnd(AniEndAction.DestroyGameObject);

        // The glow is fully opaque at 0.25s, when the slide finishes, and fades to zero by 0.8s.
        AniController Ani_Alpha01 = AniLib.Alpha_AniCurve(bagua_Glow_T.GetComponent<Renderer>().material,
            new Keyframe(0.25f, 1.0f),
            new Keyframe(0.8f, 0.0f));
        Ani_Alpha01.CreateEnd(AniEndAction.DestroyGameObject);

        // The bagua fades in within 0.05s, stays opaque until 0.25s and fades out by 0.75s.
        AniController Ani_Bagau_Alpha = AniLib.Alpha_AniCurve(bagua_T.GetComponent<Renderer>().material,
            new Keyframe(0.0f, 0.0f),
            new Keyframe(0.05f, 1.0f),
            new Keyframe(0.25f, 1.0f),
            new Keyframe(0.75f, 0.0f));
        Ani_Bagau_Alpha.CreateEnd(AniEndAction.DestroyGameObject);

        StartCoroutine(bagua_Glow_Scale());
    }

    IEnumerator bagua_Glow_Scale()
    {
        yield return new WaitForSeconds(0.2f);
        // Once the glow is unparented at 0.2s, destroying the effect object no longer takes the
        // glow with it, so the glow is destroyed explicitly below.
        bagua_Glow_T.parent = null;
        bagua_Glow_T.position = GUILib.cameraPosToGUICameraPos(bagua_Glow_T.position);
        bagua_Glow_T.position = new Vector3(bagua_Glow_T.position.x, bagua_Glow_T.position.y, GUILib.getLayerZPos(-14));
        bagua_Glow_T.eulerAngles = new Vector3(90, 180, 0);

        // Scales x and z from 170 to 500 over 0.65s, while y keeps its current value.
        AniController Ani_Scale = AniLib.Self_AniCurve(
          new VoidDelegateFloatRefBool(delegate (float value, ref bool isEnd)
          {
              bagua_Glow_T.localScale = new Vector3(value, bagua_Glow_T.localScale.y, value);
          }),
          new Keyframe(0.0f, 170.0f), //Start Value  
          new Keyframe(0.65f, 500f));  //0.65秒的時候到終點  
        Ani_Scale.CreateEnd(AniEndAction.DestroyGameObject);

        yield return new WaitForSeconds(1.0f);
        // The glow is removed 1.2s after the coroutine started: 0.2s before detaching plus this
        // 1.0s.
        GameObject.Destroy(bagua_Glow_T.gameObject);
    }

    /// <summary>
    /// Curve callback that writes only z, keeps x and y, and never sets isEnd.
    /// </summary>
    void SetLocalPosZ(float value, ref bool isEnd)
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, value);
    }
}
