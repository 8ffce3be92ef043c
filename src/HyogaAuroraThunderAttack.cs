/*
 * Places the aurora effect at the enemy's effect point converted to GUI-camera space, plays either
 * the single-target or the all-enemy animation, then shows the effect object.
 */
using UnityEngine;

public class HyogaAuroraThunderAttack : GamePlayEffectBase
{
	public bool isAllAttack = false;

	public GameObject auroraAttack_GO;
	public Animator animator;

	override public void EffectInit()
	{
		if(isAllAttack == false)
		{
			transform.position = GUILib.cameraPosToGUICameraPos(_enemyInstance.effectPos);
			// Keeps the converted x and y but forces local depth to 15; the all-enemy branch
			// instead pins local x to 2 and depth to 30.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 15f);
			animator.enabled = true;
			animator.Play("HyogaAuroraThunderAttack_Attack_Anim");
		}
		else
		{
			transform.position = GUILib.cameraPosToGUICameraPos(_enemyInstance.effectPos);
			transform.localPosition = new Vector3(2f, transform.localPosition.y, 30f);
			animator.enabled = true;
			animator.Play("HyogaAuroraThunderAttack_All_Attack_Anim");
		}
		auroraAttack_GO.SetActive(true);
	}
}
