/*
 * Throws punches at enemies. For one target the effect travels from beside the camera to the enemy
 * in 0.2 seconds, its x path bent by a random sign. For all enemies the effect sits at the shared
 * anchor and the punches fire in sequence, 0.2 seconds apart; each is hidden on arrival and its
 * matching hieEffectArray_GO entry is shown while the camera animation replays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PunchLightAttack : GamePlayEffectBase
{
	public bool isAllAttack = false;
	public Transform[] punchArray;
	public Transform[] punchTargetArray;
	public GameObject[] hieEffectArray_GO;

	override public void EffectInit()
	{
		if(isAllAttack == false)
		{
			transform.position = LabyrinthCamera.myT.position;
			
			transform.Translate(( -2.0f + _playerMonsterInstance.myT.position.x ) * 0.75f, -0.5f, 0.0f);
			
			Vector3 aimPos = _enemyInstance.effectPos;
			Vector3 startPos = transform.position;
			
			float lifeTime = 0.20000002f;

			// Int Random.Range leaves out the top bound, so randomsu is -1, 0 or 1; leaving with
			// slope 30 * randomsu and arriving with -30 * randomsu bends x toward +x, toward -x,
			// or not at all.
			int randomsu = UnityEngine.Random.Range(-1,2);
			
			AniLib.Position_AniCurve(transform,
			                         new Keyframe[] {
			                         					new Keyframe(0,			startPos.x,
			             												0,		30 * randomsu),
														new Keyframe(lifeTime,	aimPos.x,
			             												-30 * randomsu,		0),
			                         },
			                         new Keyframe[] {
				new Keyframe(0,			startPos.y),
				new Keyframe(lifeTime,	aimPos.y),
			},
			                         new Keyframe[] {
				new Keyframe(0,			startPos.z),
				new Keyframe(lifeTime,	aimPos.z),
			}).CreateEnd(lifeTime,AniEndAction.None,null);
			
		}else{
			
			// Zero local position under the anchor followed by unparenting puts the effect at the
			// anchor's world position, as unparenting keeps world position.
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			transform.localPosition = new Vector3(0,0,0);
			
			transform.parent = null;
			transform.eulerAngles = BriviriaParticleBank.instance.EffectPos_T.eulerAngles;
			
			StartCoroutine(AllAttackProcess());
		}
	}
	
	IEnumerator AllAttackProcess()
	{ 
		Animation animate = LabyrinthCamera.parent.GetComponent<Animation>();
		
		animate.Stop();
		
		float aimFlyingTime = 0.20000002f;
		
		// A new punch starts every 0.2 seconds: two punches start at 0 and 0.2 and the loop ends
		// at 0.4. The camera animation is played after each wait.
		for(int i = 0 ; i < punchArray.Length ; i++)
		{
			StartCoroutine(PunchProcess(i,aimFlyingTime));
			yield return new WaitForSeconds(aimFlyingTime);
			animate.Play();
		}
	}
	
	/// <summary>
	/// Reads punchTargetArray and hieEffectArray_GO at the same index i, so both need as many
	/// entries as punchArray.
	/// </summary>
	IEnumerator PunchProcess(int i , float aimFlyingTime)
	{
		punchArray[i].gameObject.SetActive(true);
		
		AniLib.Position_AniCurve(punchArray[i],
		                         new Keyframe[] {
			new Keyframe(0,			punchArray[i].position.x,
			             0,			0),
			new Keyframe(aimFlyingTime,	punchTargetArray[i].position.x,
			             0,		0),
		},
		                         new Keyframe[] {
			new Keyframe(0,			punchArray[i].position.y),
			new Keyframe(aimFlyingTime,	punchTargetArray[i].position.y),
		},
		                         new Keyframe[] {
			new Keyframe(0,			punchArray[i].position.z),
			new Keyframe(aimFlyingTime,	punchTargetArray[i].position.z),
		}).CreateEnd(aimFlyingTime,AniEndAction.Remove,null);
		
		yield return new WaitForSeconds(aimFlyingTime);
		
		punchArray[i].gameObject.SetActive(false);
		
		hieEffectArray_GO[i].SetActive(true);
	}
}
