/*
 * Drives a card-draw option animation of counter-rotating gears, two folding wings and particle
 * effects from the signed value passed to UpdateAnimation. UpdateAnimation sets every gear, wing
 * and effect directly from that value on each call. InitAnimation shows the object, then keeps the
 * component enabled for a fixed window so that Update can turn the gears toward their rest angle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Groups one wing's pivots. Pivot 0 is rotated in world space, and pivots 1 and 2 take a quarter
/// of its angle in opposite directions as local rotation.
/// </summary>
[System.Serializable]
public class Wing
{
    public Transform[] pivots;
}

public class DrawCard_OptionPart_FALLEN : DrawCard_OptionPart
{
    /// <summary>
    /// UpdateAnimation needs at least six entries. Even and odd indexes turn in opposite directions
    /// both there and in Update.
    /// </summary>
    public Transform[] gear_T;
    /// <summary>
    /// Needs at least five entries. All follow val except index 2, which is mirrored.
    /// </summary>
    public Transform[] extraGear_T;
    /// <summary>
    /// Only indexes 1 and 2 are driven, and each needs three pivots.
    /// </summary>
    public Wing[] wings;

    private bool isFirstTouch = true;
    public ParticleSystem[] Effect_PS;
    /// <summary>
    /// Tracks whether Effect_PS is playing, so Play and Stop are issued once per sign change of val
    /// rather than on every call.
    /// </summary>
    private bool isPlaying;

    public override IEnumerator InitAnimation()
    {
        Debug.Log("[FALLEN] InitAnimation");
        gameObject.SetActive(true);
        // 0.8 * 2000 / 1200 is about 1.33 s before Update starts running.
        yield return new WaitForSeconds(0.8f * 2000f / 1200f);
        enabled = true;
        Debug.Log("[FALLEN] GameObject enabled");
        // (1.4 + 0.6) * 2000 / 1200 - 1 is about 2.33 s. Disabling the component then stops Update
        // and leaves the gears where they are.
        yield return new WaitForSeconds((42 / 30f + 0.6f) * 2000f / 1200f - 1f);
        enabled = false;
        Debug.Log("[FALLEN] GameObject disabled");
    }

    public override void UpdateAnimation(float val)
    {
        // Non-negative val stops the effects and negative val starts them. The flag keeps repeated
        // calls with the same sign from restarting the particles.
        if (val >= 0f)
        {
            if (isPlaying == true)
            {
                foreach(var effect_PS in Effect_PS)
                {
                    effect_PS.Stop();
                }
                isPlaying = false;
            }
        }
        else
        {
            if (isPlaying == false)
            {
                foreach (var effect_PS in Effect_PS)
                {
                    effect_PS.Play();
                }
                isPlaying = true;
            }
        }

        // Adjacent gears get angles mirrored around 180. For val = -30, index 0 reads 210 and
        // index 1 reads 150.
        gear_T[0].eulerAngles = new Vector3(0f, 0f, -val+180);
        gear_T[1].eulerAngles = new Vector3(0f, 0f, val+180);
        gear_T[2].eulerAngles = new Vector3(0f, 0f, -val+180);
        gear_T[3].eulerAngles = new Vector3(0f, 0f, val+180);
        gear_T[4].eulerAngles = new Vector3(0f, 0f, -val+180);
        gear_T[5].eulerAngles = new Vector3(0f, 0f, val+180);

       

        extraGear_T[0].eulerAngles = new Vector3(0f, 0f, val);
        extraGear_T[1].eulerAngles = new Vector3(0f, 0f, val);
        extraGear_T[2].eulerAngles = new Vector3(0f, 0f, -val);
        extraGear_T[3].eulerAngles = new Vector3(0f, 0f, val);
        extraGear_T[4].eulerAngles = new Vector3(0f, 0f, val);

        // The wing is only touched while its root reads 0 to 41 degrees. The cap below is 40, so a
        // capped wing still passes this gate on the next call.
        if (wings[1].pivots[0].eulerAngles.z <= 41f)
        {
            if (wings[1].pivots[0].eulerAngles.z >= 0f)
            {
                if (val >= 0f)
                {
                    wings[1].pivots[0].eulerAngles = new Vector3(0f, 0f, 0f);
                    wings[1].pivots[1].eulerAngles = new Vector3(0f, 0f, 0f);
                    wings[1].pivots[2].eulerAngles = new Vector3(0f, 0f, 0f);
                }
                else
                {
                    // The angle is a fifth of -val, capped at 40. val = -100 gives 20, while val =
                    // -300 would give 60 and is held at 40.
                    wings[1].pivots[0].eulerAngles = new Vector3(0f, 0f, (-(val) * 0.2f) >= 40f ? 40f : (-(val) * 0.2f));

                    // The children take a quarter of the root angle in opposite directions, so at
                    // 20 degrees pivot 1 sits at -5 and pivot 2 at +5 locally.
                    Vector3 halfWingAng = wings[1].pivots[0].eulerAngles * 0.25f;
                    wings[1].pivots[1].localEulerAngles = -halfWingAng;
                    wings[1].pivots[2].localEulerAngles = halfWingAng;
                }
            }
        }

        if (wings[2].pivots[0].eulerAngles.z <= 81f)
        {
            if (wings[2].pivots[0].eulerAngles.z >= 0f)
            {
                if (val >= 0f)
                {
                    wings[2].pivots[0].eulerAngles = new Vector3(0f, 0f, 0f);
                    wings[2].pivots[1].localEulerAngles = new Vector3(0f, 0f, 0f);
                    wings[2].pivots[2].localEulerAngles = new Vector3(0f, 0f, 0f);
                }
                else
                {
                    // Follows the same rule as wing 1 with a cap of 80. val = -500 gives 100,
                    // which is held at 80.
                    wings[2].pivots[0].eulerAngles = new Vector3(0f, 0f, (-(val) * 0.2f) >= 80f ? 80f : (-(val) * 0.2f));

                    Vector3 halfWingAng = wings[2].pivots[0].eulerAngles * 0.25f;
                    wings[2].pivots[1].localEulerAngles = -halfWingAng;
                    wings[2].pivots[2].localEulerAngles = halfWingAng;
                }
            }
        }
    }

    public override void FirstTouch()
    {
        if (isFirstTouch)
        {
            isFirstTouch = false;
        }
    }

    private void Update()
    {
        int a = 1;
		// a flips between 1 and -1 per index, so even gears turn at +180 degrees per second and
		// odd gears at -180.
		for (int i = 0; i < gear_T.Length; i++, a *= -1)
		{
			gear_T[i].localEulerAngles += new Vector3(0f, 0f, 180 * a ) * Time.deltaTime;
			
			// localEulerAngles.z reads back in the 0 to 360 range. An even gear is snapped to 180
			// once it passes 180. An odd gear that drops below 180 is set to -180, which reads
			// back as 180.
			if((180 * a > 0 && gear_T[i].localEulerAngles.z > 180 * a) || (180 * a < 0 && gear_T[i].localEulerAngles.z < 180) )
			{
				gear_T[i].localEulerAngles = new Vector3(0f, 0f, 180 * a);
			}
			
		}
    }

    public override IEnumerator EndAnimation()
    {
        yield break;
    }
}
