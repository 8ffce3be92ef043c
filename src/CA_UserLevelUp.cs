/*
 * Level-up cutscene piece: setup plays the level-up sound, the start animation resets the scale
 * and sets the shield overlay's alpha from curve.x, and the stay phase pulses that alpha.
 */
using System;
using UnityEngine;

public class CA_UserLevelUp : CutsceneAnimationObject
{
	public tk2dSprite shieldOverlay_Sprite;

	public override void OnStartAnimation(float offset, Vector3 curve)
	{
		base.gameObject.transform.localScale = Vector3.one;
		this.shieldOverlay_Sprite.color = new Color(1f, 1f, 1f, curve.x);
	}

	public override void OnSetup(object data)
	{
		base.OnSetup(data);
		AudioController.sfx.Play(TOS.SfxId.LEVEL_UP);
	}

	public override void OnStay()
	{
		base.OnStay();
		// Alpha runs 0 to 0.65 and back, one second per leg, looping with no end.
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			0f,
			"to",
			0.65f,
			"looptype",
			iTween.LoopType.pingPong,
			"time",
			1f,
			"onupdate",
			new Action<object>(delegate(object newVal2)
			{
				this.shieldOverlay_Sprite.color = new Color(1f, 1f, 1f, (float)newVal2);
			})
		}));
	}
}
