/// <summary>
/// Gives the effect LabyrinthCamera.parent's rotation, parents it under the effect anchor and plays
/// the single-target or all-target animator state, chosen by isAllAttack.
/// </summary>
public class ShiryuRozanHyakuRyuHaAttack : GamePlayEffectBase
{
	public bool isAllAttack;
	public UnityEngine.Animator animator;

	public override void EffectInit ()
	{
		if ( isAllAttack == false)
		{
			// Rotation is set before parenting, and the parent setter keeps world rotation, so the
			// effect still matches the camera.
			transform.eulerAngles = LabyrinthCamera.parent.transform.eulerAngles;
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			transform.position = _enemyInstance.effectPos;
			animator.enabled = true;
			animator.Play( "ShiryuRozanHyakuRyuHa_Attack_Anim");

		}else
		{
			transform.eulerAngles = LabyrinthCamera.parent.transform.eulerAngles;
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			// The all-target version ignores the enemy and sits 1.62 units above the anchor.
			transform.localPosition = new UnityEngine.Vector3( 0,1.62f , 0 );
			animator.enabled = true;
			animator.Play( "ShiryuRozanHyakuRyuHa_All_Attack_Anim");
		}
	}
}
