/*
 * Parents the arrow under the shared effect anchor, levels it to the enemy's effect height, aims
 * it at that point, plays the all-attack arrow animation and shows the arrow.
 */
using UnityEngine;

public class SeiyaCosmicStarArrowAttack : GamePlayEffectBase
{
	public bool isAllAttack = false;

	public GameObject arrow_GO;
	public GameObject afterEffect_GO;
	public Animator animator;

	override public void EffectInit()
	{
		transform.parent = BriviriaParticleBank.instance.EffectPos_T;
		transform.localPosition = new Vector3(0, 0, -2.69f);
		transform.position = new Vector3(transform.position.x,_enemyInstance.effectPos.y,transform.position.z);
		transform.LookAt(_enemyInstance.effectPos);
		animator.enabled = true;
		animator.Play("SeiyaCosmicStarArrow_All_Attack_Anim");
		arrow_GO.SetActive(true);
	}
}
