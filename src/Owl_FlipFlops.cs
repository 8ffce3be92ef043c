/*
 * Throws a flip-flop at enemies. A single-target throw flies the effect from beside the camera to
 * the enemy in 0.4 seconds while the flip-flop spins; HitAfter then flings it on a random arc and
 * swaps in a second spin, both spins running as UpdateControl.myEvent handlers. An all-enemy throw
 * swings the flip-flop's parent through 180 degrees with a scale pulse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Owl_FlipFlops : GamePlayEffectBase
{
	public Transform flipFlops_T;
	public Transform flipFlopsParent_T;

	public bool isAllAttrack = false;

	Vector3 aimPos;
	/// <summary>
	/// Shared by all instances and flipped after each all-enemy play, so swings alternate: -180 to
	/// 0 degrees on y, then 0 to -180.
	/// </summary>
	static bool isLeft = false;

	override public void EffectInit()
	{
		if(isAllAttrack == false)
		{
			transform.position = LabyrinthCamera.myT.position;
			
			// Offsets in the effect's own axes; at player x = 3 that is 0.75 sideways and 0.5
			// down.
			transform.Translate(( -2.0f + _playerMonsterInstance.myT.position.x ) * 0.75f, -0.5f, 0.0f);

			aimPos = _enemyInstance.effectPos;
			Vector3 startPos = transform.position;
			
			float lifeTime = 0.4f;
			
			AniLib.Position_AniCurve(transform,
			                         new Keyframe[] {
				new Keyframe(0,			startPos.x,
				             0,			0),
				new Keyframe(lifeTime,	aimPos.x,
				             0,		0),
			},
			                         new Keyframe[] {
				new Keyframe(0,			startPos.y),
				new Keyframe(lifeTime,	aimPos.y),
			},
			                         new Keyframe[] {
				new Keyframe(0,			startPos.z),
				new Keyframe(lifeTime,	aimPos.z),
			}).CreateEnd(lifeTime,AniEndAction.Remove,HitAfter);

			transform.LookAt(_enemyInstance.effectPos);
			flipFlops_T.localEulerAngles = Vector3.zero;

			UpdateControl.myEvent += RotationUpdate1;
		}else{
			transform.position = new Vector3(2,-1.3f,GUILib.getLayerZPos(GUIDepthLayer.monsterFace));
			StartCoroutine(DelayCameraAnimation()); 

			float lifeTime = 0.30f;

			// The swing that starts at -180 also flips the flip-flop 180 degrees about z and turns
			// its parent to -180 on y.
			if(isLeft == false)
			{
				flipFlops_T.Rotate(0,0,180);
				flipFlopsParent_T.eulerAngles = new Vector3(0,-180,0);
			}

			flipFlopsParent_T.gameObject.SetActive(true);

			AniLib.Rotate_AniCurve(flipFlopsParent_T,
			                       new Keyframe[] {
				new Keyframe(0,			0, 			0,			0),
				new Keyframe(0,			0,			0,			0),
			},
			                       new Keyframe[] {
				new Keyframe(0,			-180 * ( isLeft ? 0 : 1) ),
				new Keyframe(lifeTime,	-180 * ( isLeft ? 1 : 0 ) ),
			},
			                       new Keyframe[] {
				new Keyframe(0,			0,			0,			0),
				new Keyframe(0,			0,			0,			0),
			},WrapMode.Default).CreateEnd(lifeTime,AniEndAction.None,null);


			// Scale dips from 2.25 to 1.5 at 0.15 seconds and is back at 2.25 by 0.3 seconds.
			AniLib.Scale_AniCurve(flipFlopsParent_T,
			                      new Keyframe[] {
				new Keyframe(0,			2.25f),
				new Keyframe(lifeTime * 0.5f,	1.5f),
				new Keyframe(lifeTime,	2.25f),
			},
			                      new Keyframe[] {
				new Keyframe(0,			2.25f),
				new Keyframe(lifeTime * 0.5f,	1.5f),
				new Keyframe(lifeTime,	2.25f),
			},
			                      new Keyframe[] {
				new Keyframe(0,			2.25f),
				new Keyframe(lifeTime * 0.5f,	1.5f),
				new Keyframe(lifeTime,	2.25f),
			}).CreateEnd(lifeTime,AniEndAction.Remove,null);
			
			isLeft = !isLeft;
		}
	}

	void HitAfter(Transform t)
	{
		// Over one second from the hit point, x drifts up to 3 either way, y rises 1.5 to 2 by
		// half time and ends 3 below.
		AniLib.Position_AniCurve(flipFlops_T,
		                         new Keyframe[] {
			new Keyframe(0,		aimPos.x,
			             0,	0),
			new Keyframe(1,		aimPos.x + UnityEngine.Random.Range(-3.0f,3.0f),
			             0,		0),
		},
		                         new Keyframe[] {
			new Keyframe(0,		aimPos.y,
			             0,	0),
			new Keyframe(0.5f,	aimPos.y + UnityEngine.Random.Range(1.5f,2.0f),
			             0,		0),
			new Keyframe(1,	aimPos.y - 3.0f,
			             0,		0),
		},
		                         new Keyframe[] {
			new Keyframe(0,		aimPos.z),
			new Keyframe(1,		aimPos.z),
		}).CreateEnd(1,AniEndAction.None,null);

		flipFlops_T.localEulerAngles = new Vector3(0, 90, 270);

		// Swaps spin handlers so just one drives the flip-flop after the hit, now 50 degrees per
		// update about y.
		UpdateControl.myEvent -= RotationUpdate1;

		UpdateControl.myEvent += RotationUpdate2;

	}

	void RotationUpdate1()
	{
		// Adds 720 / 0.3 = 2400 degrees per second plus 0.2 per frame; a 0.02 second frame gives
		// 48.2 degrees.
		flipFlops_T.localEulerAngles += new Vector3(0,0,720 * Time.deltaTime / 0.3f + 0.2f);
	}

	void RotationUpdate2()
	{
		// Unity's null check is true once the flip-flop is destroyed; the handler then
		// unsubscribes itself.
		if(flipFlops_T != null)
		{
			flipFlops_T.Rotate(0,50,0);
		}else{
			UpdateControl.myEvent -= RotationUpdate2;
		}
	}

	void OnDestroy()
	{
		// Unsubscribing both stops the event calling a destroyed effect; removing a handler that
		// was never added does nothing.
		UpdateControl.myEvent -= RotationUpdate1;
		UpdateControl.myEvent -= RotationUpdate2;
	}

	IEnumerator DelayCameraAnimation()
	{ 
		yield return new WaitForSeconds(.1f); 
		LabyrinthCamera.parent.GetComponent<Animation>().Play();
	}
}
