/*
 * Places the rose effect just in front of the enemy's face, or 2 units up from the shared anchor
 * for all enemies, then detaches it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RoseAttack : GamePlayEffectBase
{
	public bool isAllAttack = false;

	override public void EffectInit()
	{
		if(isAllAttack == false)
		{
			transform.parent = _enemyInstance.monsterFaceT;
			transform.localPosition = new Vector3(0,0,-0.1f);
			// Unparenting keeps world position, so the effect stays where it was placed instead of
			// following the face.
			transform.parent = null;
		}else{
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			transform.localPosition = new Vector3(0,2,0);
			
			transform.parent = null;
			transform.eulerAngles = BriviriaParticleBank.instance.EffectPos_T.eulerAngles;
			
			// The all-enemy play also starts the camera rig's animation 0.1 seconds later.
			StartCoroutine(DelayCameraAnimation()); 
		}
	}

	IEnumerator DelayCameraAnimation()
	{ 
		yield return new WaitForSeconds(.1f); 
		LabyrinthCamera.parent.GetComponent<Animation>().Play();
	}
}
