/*
 * Positions the dragon effect in GUI-camera space before the targeted enemy and shows it;
 * single-target and all-enemy plays differ only in the final local height, -2.32 versus 0.35.
 */
using UnityEngine;

public class AthenaExclamationAttack : GamePlayEffectBase
{
	public bool isAllAttack = false;

	public GameObject dragon_GO;
	public Animator animator;

	override public void EffectInit()
	{
		if(isAllAttack == false)
		{
			transform.position = GUILib.cameraPosToGUICameraPos(_enemyInstance.effectPos);
			transform.localPosition = new Vector3(2f, -2.32f, 30f);
		}
		else
		{
			transform.position = GUILib.cameraPosToGUICameraPos(_enemyInstance.effectPos);
			transform.localPosition = new Vector3(2f, 0.35f, 30f);
		}
		dragon_GO.SetActive(true);
	}
}
