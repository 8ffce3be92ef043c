/*
 * Animates a wheel-themed card-draw option. The magnitude of the value passed to UpdateAnimation,
 * clamped to rotateMax, turns the wheel, darkens the background and puts out a randomly chosen set
 * of lights one by one. For a single-card draw of effect type 1, all lights are chosen and a
 * rotating glow fades and grows in over the last part of the range; EndAnimation then enlarges it
 * over one second. ChangeLightEffect sets the glow's alpha and scale and records them in
 * lightAlpha and lightScale, which EndAnimation reads back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawCard_OptionPart_India : DrawCard_OptionPart
{
    private bool isPlaying;

    public GameObject WheelMovingCenter;
    public GameObject bigReward_effect;
    public GameObject edge;
    public tk2dSprite[] lighteffect;
    public tk2dSprite[] lights;
    public tk2dSprite darkScreen;

    private bool isFirstTouch = true;
    /// <summary>
    /// rotateMax / darkScreenValue = 400 / 1.2, about 333.3, is where darkening ends and the
    /// big-reward glow begins.
    /// </summary>
    private float darkScreenValue = 1.2f;
    private float rotateMax = 400f;
    private float darkColorForLight = 0.2f;
    private float lightInScale = 0.05f;
    private float lightScaleSize = 0.9f;
    public float maxLightScaleSize = 1.5f;

    public bool bigReward;
    public float rotate;
    int wheelRZ;
    private float currentRotate;
    private float r;

    public float lightAlpha;
    public float lightScale;

    public float afterDarkRotate;

    bool lightOn;
    bool lightIn;

    int[] light_on_list;

    public Animation endAnimation;

    public float timeCount;

    public float scaleCheck;

    public override IEnumerator InitAnimation()
    {
        edge.SetActive(true);
        if (mLuckyDraw.drawMachineEffectType == 1
            && mLuckyDraw.cards.Count == 1)
        {
            light_on_list = new int[lights.Length];
            bigReward = true;
        }
        else
        {
            // Integer Random.Range excludes the upper bound, so a normal draw picks at least 3
            // lights and at most one fewer than all of them.
            light_on_list = new int[Random.Range(3, lights.Length)];
        }

        int randomIndex = 0;
        // 400 - 333.3, about 66.7, is the span of val over which the glow fades in.
        afterDarkRotate = rotateMax - (rotateMax / darkScreenValue);

        List<int> total_list = new List<int>();
        for (int i = 0; i < lights.Length; i++)
        {
            total_list.Add(i);
        }

        // Draws indexes without replacement from total_list. light_on_list therefore holds
        // distinct lights in random order, which is also the order they go out.
        for (int i = 0; i < light_on_list.Length; i++)
        {
            randomIndex = Random.Range(0, total_list.Count);
            light_on_list[i] = total_list[randomIndex];
            total_list.RemoveAt(randomIndex);
        }

        Debug.Log("[India] InitAnimation");
        darkScreen.color = new Color(0f, 0f, 0f, 0f);
        // Starts the glow hidden at the default scale before the object is shown.
        ChangeLightEffect(0f);

        gameObject.SetActive(true);

        yield return new WaitForSeconds(0.8f * 2000f / 1200f);
        enabled = true;
        Debug.Log("[India] GameObject enabled");
        yield return new WaitForSeconds((42 / 30f + 0.6f) * 2000f / 1200f - 1f);
        enabled = false;
        Debug.Log("[India] GameObject disabled");

        // Set only after the timing window ends.
        scaleCheck = Common.SCALE_TO_169_RATIO;
    }

    public override void UpdateAnimation(float val)
    {
        // Spins the glow at 90 degrees per second, whatever val is.
        r += Time.deltaTime * 90;
        bigReward_effect.transform.rotation = Quaternion.Euler(0f, 0f, r);
        rotate = Mathf.Abs(val);
        if (rotate <= rotateMax/2f && bigReward)
        {
            lightOn = true;
        }
        if(rotate >= rotateMax)
        {
            rotate = rotateMax;
        }
        if (rotate >= 0f && rotate <= rotateMax)
        {
            // The background darkens linearly up to 333.3. rotate 166.7 gives alpha 0.15, or 0.2
            // for a big reward, and the glow is held hidden meanwhile.
            if (rotate <= rotateMax / darkScreenValue)
            {
                float dr = rotate;
                if (rotate >= (rotateMax / darkScreenValue))
                {
                    dr = (rotateMax / darkScreenValue);
                }
                float backgroundDarkMax = 0.3f;
                if(bigReward)
                {
                    backgroundDarkMax = 0.4f;
                }
                darkScreen.color = new Color(0f, 0f, 0f, backgroundDarkMax * (dr / (rotateMax / darkScreenValue)));
                ChangeLightEffect(0f);
            }
            if (currentRotate < rotate)
            {
                currentRotate += 180f * Time.deltaTime;
            }
            else
            {
                currentRotate = rotate;
            }
            // The wheel turns 0.6 degrees per unit, reaching 240 degrees plus wheelRZ at
            // rotateMax.
            WheelMovingCenter.transform.rotation = Quaternion.Euler(0f, 0f, wheelRZ + (rotate * 0.6f));
            
            float r = rotate*3f;
            float lightMax = rotateMax*3f;
            // Each chosen light fades over one step of lightMax / lights.Length - 1. With 10
            // lights the step is 119, so the light at position 2 stays full until r passes 238
            // (rotate about 79) and is out at 357 (rotate 119).
            float lightScaleValue = (lightMax / lights.Length) - 1f;
            for (int i = 0; i < light_on_list.Length; i++)
            {
                if (r > (i*lightScaleValue))
                {
                    float alpha = 1f - ((r - (i * lightScaleValue)) / lightScaleValue);
                    if(alpha <= 0f)
                    {
                        alpha = 0f;
                    }
                    lights[light_on_list[i]].color = new Color(darkColorForLight, darkColorForLight, darkColorForLight, alpha);
                }
                else
                {
                    lights[light_on_list[i]].color = new Color(darkColorForLight, darkColorForLight, darkColorForLight, 1f);
                }
            }
        }

        // Runs after the darkening block so it overrides that block's hidden glow. |val| 366.7
        // gives 0.5 alpha and scale, and at 400 the value 1 is capped to 0.6 alpha. Below 333.3
        // the negative result clamps to 0. It reads the unclamped |val|, so the scale keeps
        // growing until maxLightScaleSize.
        if (bigReward)
        {
            float effectA = (Mathf.Abs(val) - rotateMax / darkScreenValue) / (afterDarkRotate);
            ChangeLightEffect(effectA, effectA);
        }
    }

    public override void FirstTouch()
    {
        if (isFirstTouch)
        {
            isFirstTouch = false;
        }
    }

    public override IEnumerator EndAnimation()
    {
        if (bigReward)
        {
            // lightScale is stored already scaled, so the unscaled start size is read once here.
            float startScale = lightScale / (lightScaleSize * Common.SCALE_TO_169_RATIO);
            // Grows the glow from its current size by up to 6 unscaled units over 1 s with limit
            // off, so it can exceed maxLightScaleSize. Alpha 1 is still capped at 0.6.
            iTween.ValueTo(WheelMovingCenter, iTween.Hash(new object[] {
            "from", 0f,
            "to", 1f,
            "time", 1f,
            "easetype", iTween.EaseType.linear,
            "onupdate", (System.Action<object>)(newVal =>
            {
                ChangeLightEffect(1f, startScale + ((float)newVal * 6f), false);
            })
        }));
        }

        // Waits out the 1 s tween.
        yield return new WaitForSeconds(1.0f);
        yield break;
    }

    void OnDestroy()
    {
        AudioController.bgm.FadeIn();
    }

    /// <summary>
    /// s is scaled before clamping, so the cap applies to the final size; the default 0.3 at ratio
    /// 1 becomes 0.27. Alpha is kept between 0 and 0.6, and the scale at 0 or above.
    /// </summary>
    void ChangeLightEffect(float a, float s = 0.3f, bool limit = true)
    {
        s = s * lightScaleSize * Common.SCALE_TO_169_RATIO;
        if (a < 0f)
        {
            a = 0f;
        }
        if (s < 0f)
        {
            s = 0f;
        }
        if (a > 0.6f)
        {
            a = 0.6f;
        }
        if(s >= maxLightScaleSize && limit)
        {
            s = maxLightScaleSize;
        }
        for (int i = 0; i < lighteffect.Length; i++)
        {
            lighteffect[i].color = new Color(1f, 1f, 1f, a);
        }
        bigReward_effect.transform.localScale = new Vector3(s, s, 0f);
        lightAlpha = a;
        // Stored scaled, which is why EndAnimation divides the scaling back out.
        lightScale = s;
    }
}
