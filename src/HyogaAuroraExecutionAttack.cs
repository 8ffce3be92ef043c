/*
 * Attaches the effect under the shared effect anchor at a fixed local offset with zero local
 * rotation, then enables the animator and starts the attack animation.
 */
using UnityEngine;

public class HyogaAuroraExecutionAttack : GamePlayEffectBase
{
	public Animator animator;

	override public void EffectInit()
	{
		transform.parent = BriviriaParticleBank.instance.EffectPos_T;
		transform.localPosition = new Vector3(0f, 1.22f, -8.5f);
		transform.localEulerAngles = Vector3.zero;
		animator.enabled = true;
		animator.Play("HyogaAuroraExecution_Attack_Anim");
	}
}
