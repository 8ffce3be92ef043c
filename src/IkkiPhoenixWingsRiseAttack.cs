/*
 * Shows the fire wheel at the enemy's point in GUI-camera space; the all-enemy play then replaces
 * that with the fixed local position (2, -1.5, 30).
 */
using UnityEngine;

public class IkkiPhoenixWingsRiseAttack : GamePlayEffectBase
{
	public bool isAllAttack = false;

	public GameObject fireWheel_GO;

	override public void EffectInit()
	{
		if(isAllAttack == false)
		{
			transform.position = GUILib.cameraPosToGUICameraPos(_enemyInstance.effectPos);
		}
		else
		{
			transform.position = GUILib.cameraPosToGUICameraPos(_enemyInstance.effectPos);
			transform.localPosition = new Vector3(2f, -1.5f, 30f);
		}
		fireWheel_GO.SetActive(true);
	}
}
