/*
 * Shows the diamond dust effect at the enemy's GUI-camera point, or for all enemies under the
 * shared effect anchor.
 */
using UnityEngine;

public class HyogaDiamondDustAttack : GamePlayEffectBase
{
	public bool isAllAttack = false;

	public GameObject diamonDust_GO;

	override public void EffectInit()
	{
		if(isAllAttack == false)
		{
			transform.position = GUILib.cameraPosToGUICameraPos(_enemyInstance.effectPos);
		}
		else
		{
			// Rotation is copied before parenting; assigning a parent keeps world rotation, so the
			// camera rig's facing survives.
			transform.eulerAngles = LabyrinthCamera.parent.transform.eulerAngles;
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			transform.localPosition = new Vector3(0, 0.5f, -3f);
		}
		diamonDust_GO.SetActive(true);
	}
}
