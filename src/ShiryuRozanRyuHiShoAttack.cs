/// <summary>
/// Parents the effect under the effect anchor at the enemy's effect point, zeroes its rotation
/// relative to the anchor, plays the attack animation and shows the dragon.
/// </summary>
public class ShiryuRozanRyuHiShoAttack : GamePlayEffectBase
{
	public UnityEngine.GameObject dragon_GO;
	public UnityEngine.Animator animator;

	public override void EffectInit ()
	{
		transform.parent = BriviriaParticleBank.instance.EffectPos_T;
		transform.position = _enemyInstance.effectPos ;
		transform.localEulerAngles = UnityEngine.Vector3.zero;

		animator.enabled = true;
		animator.Play( "ShiryuRozanRyuHiSho_Attack_Anim");

		dragon_GO.SetActive (true);
	}
}
