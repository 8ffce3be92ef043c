/*
 * Animates a flower card-draw option. Ivy pieces slide in at the start, their growth follows the
 * value passed to UpdateAnimation, and the rose and main ivy shake while that value changes. A
 * particle effect fires once for a single-card draw of effect type 1, and EndAnimation returns the
 * shaken sprites to their rest positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawCard_OptionPart_FlowerSpirit : DrawCard_OptionPart
{
	public ParticleSystem firstTouchEffect_PS;
	public DrawCard_FlowerSpirit_IVY[] ivy;
	public tk2dSprite mainIvy;
	public tk2dSprite rose;
	public float ivyMagnitude;
	public float roseMagnitude;

	private float _prevVal;
	private bool isFlowerDrop;

	public override IEnumerator InitAnimation()
	{
		Debug.Log("[FLOWER] InitAnimation");
		// Offsets ivy 1 and 3 left and ivy 0 and 2 right before the object is shown, so the tweens
		// below carry them back to where they started.
		ivy[1].transform.localPosition -= new Vector3(100f, 0);
		ivy[3].transform.localPosition -= new Vector3(100f, 0);
		ivy[0].transform.localPosition += new Vector3(100f, 0);
		ivy[2].transform.localPosition += new Vector3(100f, 0);
		gameObject.SetActive(true);
		yield return new WaitForSeconds(0.8f * 2000f / 1200f);
		// Each target is computed from the offset position, so after the 1.33 s ease-out each ivy
		// ends 100 units back at its original spot.
		iTween.MoveTo(ivy[1].gameObject, iTween.Hash(new object[]
		{
			"position",
			ivy[1].transform.localPosition + new Vector3(100f, 0f),
			"easetype",
			"easeOutQuad",
			"islocal",
			true,
			"time",
			0.8f * 2000f / 1200f
		}));
		iTween.MoveTo(ivy[3].gameObject, iTween.Hash(new object[]
		{
			"position",
			ivy[3].transform.localPosition + new Vector3(100f, 0f),
			"easetype",
			"easeOutQuad",
			"islocal",
			true,
			"time",
			0.8f * 2000f / 1200f
		}));
		iTween.MoveTo(ivy[0].gameObject, iTween.Hash(new object[]
		{
			"position",
			ivy[0].transform.localPosition - new Vector3(100f, 0f),
			"easetype",
			"easeOutQuad",
			"islocal",
			true,
			"time",
			0.8f * 2000f / 1200f
		}));
		iTween.MoveTo(ivy[2].gameObject, iTween.Hash(new object[]
		{
			"position",
			ivy[2].transform.localPosition - new Vector3(100f, 0f),
			"easetype",
			"easeOutQuad",
			"islocal",
			true,
			"time",
			0.8f * 2000f / 1200f
		}));
		enabled = true;
		Debug.Log("[FLOWER] GameObject enabled");
		yield return new WaitForSeconds((42f / 30f + 0.6f) * 2000f / 1200f - 1f);
		enabled = false;
		Debug.Log("[FLOWER] GameObject disabled");
	}

	public override void UpdateAnimation(float val)
	{
		// Jitter only happens when val has moved more than 1 since the last call. A still value
		// leaves the sprites at their last random offsets.
		if (Mathf.Abs(_prevVal - val) > 1f)
		{
			rose.transform.localPosition = new Vector3(Random.Range((-1f) * roseMagnitude, roseMagnitude),
				Random.Range((-1f) * roseMagnitude, roseMagnitude), -5f);
			// The random offsets are centred on the same rest points EndAnimation restores: (0, 0,
			// -5) for the rose and (0, -42) for the main ivy.
			mainIvy.transform.localPosition =
				new Vector3(Random.Range((-1f) * ivyMagnitude, ivyMagnitude), -42f + Random.Range((-1f) * ivyMagnitude, ivyMagnitude));
		}

		// Maps val onto a growth fraction. val = -340.5 gives 0.5 and val = -681 gives 1, while a
		// positive val yields a negative fraction.
		float percent = val * (-1) / 681f;
		for (int i = 0; i < ivy.Length; i++)
		{
			ivy[i].percent = percent;
		}

		_prevVal = val;

		// isFlowerDrop makes this one-shot per instance, so moving back above -500 and down again
		// does not reactivate the effect.
		if (isFlowerDrop == false
		    && mLuckyDraw.drawMachineEffectType == 1
		    && val < -500f
		    && mLuckyDraw.cards.Count == 1)
		{
			isFlowerDrop = true;
			firstTouchEffect_PS.gameObject.SetActive(true);
		}
	}

	public override void FirstTouch()
	{

	}

	public override IEnumerator EndAnimation()
	{
		rose.transform.localPosition = new Vector3(0f, 0f, -5f);
		mainIvy.transform.localPosition = new Vector3(0f, -42f);

		yield break;
	}
}
