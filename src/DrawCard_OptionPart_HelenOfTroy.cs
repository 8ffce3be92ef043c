/*
 * Animates a card-draw option with a sickle, a rose, a glowing skull eye and particle effects. All
 * of them are driven by the magnitude of the value passed to UpdateAnimation, scaled by
 * Common.SCALE_TO_169_RATIO. InitAnimation captures per-draw state that UpdateAnimation relies on,
 * so it must run first: the first card's monsterId, whether this is a big reward, and the rose's
 * rest position. Crossing bigRewardVal triggers the petal burst and, for a big reward, the pulsing
 * eye. Dropping back to 50 or below re-arms the rose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawCard_OptionPart_HelenOfTroy : DrawCard_OptionPart
{
    private bool isPlaying;
    public bool bigReward;

    private bool isFirstTouch = true;
    public int bigRewardVal = 350;

    public float ratioScale;
    public float moveVal;

    public int monsterId;

    public Transform sickleT;
    public float sickleR_init;
    public float sickleR_middle;
    public float sickleR_end;
    public float sickleMovingValue_middle;
    public float sickleMovingValue_end;

    public ParticleSystem[] fires;
    public ParticleSystem mainCore;

    public Transform roseT;
    public bool roseMoved;
    public float roseSpeed = 2f;
    public float roseMoveVal = 270f;
    public float roseMovPos = 30f;
    public Vector3 roseInitPos;

    public Material skullEyeLight;
    public float skullEyeLight_color_a;
    public bool lighting;
    public float lightingSpeed = 1f;
    public float lightingOffSpeed = 0.8f;

    public ParticleSystem petal_ps;
    public ParticleSystem onePetal_ps;
    AudioController.SFX sfx;

    public GameObject fakeTop;

    public override IEnumerator InitAnimation()
    {
        ratioScale = Common.SCALE_TO_169_RATIO;
        // Reads cards[0], so the draw must contain at least one card.
        monsterId = mLuckyDraw.cards[0].monsterId;
        if (mLuckyDraw.drawMachineEffectType == 1
            && mLuckyDraw.cards.Count == 1)
        {
            bigReward = true;
        }
        foreach (var fire in fires)
        {
            fire.Play();
        }

        sfx = AudioController.sfx;

        fakeTop.SetActive(false);

        // Stores the rest position the rose tween returns to. UpdateAnimation uses it, so this
        // must come before any UpdateAnimation call.
        roseInitPos = roseT.localPosition;

        var trails = mainCore.trails;
        trails.enabled = true;

        Debug.Log("[DrawCard_OptionPart] InitAnimation");

        gameObject.SetActive(true);

        yield return new WaitForSeconds(0.8f * 2000f / 1200f);
        // Uses the same windows as the other option parts: enabled after about 1.33 s and disabled
        // about 2.33 s later.
        enabled = true;

        Debug.Log("[DrawCard_OptionPart] GameObject enabled");

        yield return new WaitForSeconds((42 / 30f + 0.6f) * 2000f / 1200f - 1f);
        enabled = false;

        Debug.Log("[DrawCard_OptionPart] GameObject disabled");
    }

    public override void UpdateAnimation(float val)
    {
        // Uses magnitude only, so either sign of val behaves the same. Values at or below 1 count
        // as zero.
        moveVal = Mathf.Abs(val) * ratioScale;
        if (moveVal <= 1f)
            moveVal = 0f;
        // Falling to 50 or below re-arms the rose, so crossing bigRewardVal again replays the
        // petals.
        if (moveVal <= 50f)
        {
            roseMoved = false;
        }

        float r1 = 0f;
        float r2 = 0f;
        float t = 0f;
        // Computes a piecewise-linear sickle angle. With middle 100, end 300 and angles 0, 30 and
        // 90, moveVal 50 gives 15 and moveVal 200 gives 60. Past the end the angle stays at
        // sickleR_end. The second segment needs sickleMovingValue_end above
        // sickleMovingValue_middle.
        if (moveVal <= sickleMovingValue_middle)
        {
            r1 = sickleR_init;
            r2 = sickleR_middle;
            t = Mathf.Clamp(moveVal / sickleMovingValue_middle, 0f, 1f);
        }
        else
        {
            r1 = sickleR_middle;
            r2 = sickleR_end;
            t = Mathf.Clamp((moveVal - sickleMovingValue_middle) / (sickleMovingValue_end - sickleMovingValue_middle), 0f, 1f);
        }
        float r = r1 + (r2 - r1) * t;
        sickleT.rotation = Quaternion.Euler(0f, 0f, r);

        float maxVal = 0.5f;
        float minVal = 0.1f;
        Color color = skullEyeLight.GetColor("_TintColor");
        // For a big reward past bigRewardVal, the eye alpha pulses between 0.1 and 0.5 at
        // lightingSpeed per second and reverses at each bound. Otherwise it fades toward 0, and
        // lighting is reset so the next pulse starts rising.
        if (bigReward == true
            && moveVal >= bigRewardVal)
        {
            color = new Color(color.r, color.g, color.b, Mathf.Clamp(color.a + Time.deltaTime * lightingSpeed * (lighting ? 1 : -1), minVal, maxVal));
            if (color.a >= maxVal)
            {
                lighting = false;
            }
            else if (color.a <= minVal)
            {
                lighting = true;
            }
        }
        else
        {
            lighting = true;
            color = new Color(color.r, color.g, color.b, Mathf.Clamp(color.a + Time.deltaTime * lightingSpeed * (-1f), 0f, maxVal));
        }
        skullEyeLight.SetColor("_TintColor", color);

        // Fires once per arming. Any running rose tween is stopped and the rose snapped back
        // first, so overlapping wobbles cannot drift it off its rest spot.
        if (!roseMoved
            && moveVal >= bigRewardVal)
        {
            roseMoved = true;

            iTween.Stop(roseT.gameObject);
            roseT.localPosition = roseInitPos;

            // A big reward with monsterId 2053 or 2054 plays petal_ps. Every other case plays
            // onePetal_ps.
            if (bigReward)
            {
                if (monsterId == 2053 || monsterId == 2054)
                    petal_ps.Play();
                else
                    onePetal_ps.Play();
            }
            else
            {
                onePetal_ps.Play();
            }

            iTween.ValueTo(roseT.gameObject, iTween.Hash(new object[] {
                    "from", 0f,
                    "to", 1f,
                    "time", 0.2f,
                    "easeType", iTween.EaseType.easeOutCubic,
                    "onupdate", (Action<object>)(newVal =>
                    {
                        var v = (float)newVal;
                        var targetPos = roseInitPos;
                        // The offset is scaled by frame time, so it stays small. roseSpeed 2, v =
                        // 0.5, a 0.016 s frame and roseMovPos 30 give about 0.4 units to the left.
                        targetPos.x -= Mathf.Sin(v * roseSpeed) * Time.deltaTime * roseMovPos;
                        roseT.localPosition = targetPos;
                    }),
                    "oncomplete", (Action<object>)(newVal =>
                    {
                        // Ends the 0.2 s wobble on the rest position.
                        roseT.localPosition = roseInitPos;
                    })
                    
                }));
        }
    }

    public override IEnumerator EndAnimation()
    {

        // Resets the friend-draw view's machine top through its static instance before the 1 s
        // wait.
        DrawCard_FriendDraw_View.instance.drawCardEffect2.machinetop_GO.transform.localPosition = Vector3.zero;

		yield return new WaitForSeconds(1f);
        yield break;
    }

    public override void FirstTouch()
    {
        if (isFirstTouch)
        {
            isFirstTouch = false;
        }
    }

    void OnDestroy()
    {
        // Fades the background music back in when this part is destroyed.
        AudioController.bgm.FadeIn();
    }
}
