/*
 * Glides the effect over one second to the enemy's reference child, or for all enemies to a fixed
 * point on GUI layer -14, and destroys it after timeToDestroy seconds, which cuts the move short
 * below 1.
 */
using System;
using UnityEngine;

public class Reigan : GamePlayEffectBase
{         
	public float timeToDestroy = 1;
	public bool isAllAttrack = false;

	override public void EffectInit()
	{
		if(isAllAttrack == false)
		{
			iTween.MoveTo(gameObject, _enemyInstance.monsterFaceT.GetComponentInChildren<EnemyInstanceReference>().transform.position, 1);
		}else{
			
			Vector3 aimPos = new Vector3(2,-1,GUILib.getLayerZPos(-14));

			iTween.MoveTo(gameObject ,aimPos, 1);
		}
		UnityEngine.Object.Destroy(gameObject, timeToDestroy);
	}
}
