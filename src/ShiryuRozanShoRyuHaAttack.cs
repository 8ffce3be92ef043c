/// <summary>
/// Parents the effect under the effect anchor, moves it onto the enemy's effect point, plays the
/// attack animation and shows the dragon, leaving rotation unchanged.
/// </summary>
public class ShiryuRozanShoRyuHaAttack : GamePlayEffectBase
{
	public UnityEngine.GameObject dragon_GO;
	public UnityEngine.Animator animator;

	public override void EffectInit ()
	{
		transform.parent = BriviriaParticleBank.instance.EffectPos_T;
		transform.localPosition = UnityEngine.Vector3.zero;
		transform.position = _enemyInstance.effectPos;

		animator.enabled = true;
		animator.Play( "ShiryuRozanShoRyuHa_Attack_Anim");

		dragon_GO.SetActive (true);
	}
}
