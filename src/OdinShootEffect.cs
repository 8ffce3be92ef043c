/*
 * Shoots the weapon from beside the camera into the enemy's effect point over 0.3 seconds,
 * shrinking it from scale 2 to 1. A coroutine then aims the weapon and its speed line, shows the
 * weapon and tints a particle material by the player monster's element. End is registered on both
 * curves and hides the weapon and the speed line.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class OdinShootEffect : GamePlayEffectBase
{

	public Transform weapon_T;
	public GameObject sppedLine1_GO;

	public Renderer sppedLine1_R;
	public Renderer sppedLine2_R;
	public Shader eleShader;

	override public void EffectInit()
	{
		Vector3 aimPos = _enemyInstance.effectPos;
		// The start shifts sideways with the player monster's x: at x = 3 it lies (3 - 2) * 0.75 =
		// 0.75 along x from the camera, and 0.5 below it.
		Vector3 startPos = LabyrinthCamera.myT.position + new Vector3(( -2.0f + _playerMonsterInstance.myT.position.x ) * 0.75f,-0.5f,0);

		if(Native.SystemInformation.IsLowEndDevice)
		{
			sppedLine1_GO.SetActive(false);
		}

		float moveTime = 0.3f;

		AniLib.Position_AniCurve(weapon_T,
		                         new Keyframe[] {
			new Keyframe(0,		startPos.x,
			             0,	0),
			new Keyframe(moveTime,aimPos.x,
			             0,		0),
		},
		                         new Keyframe[] {
			new Keyframe(0,		startPos.y),
			new Keyframe(moveTime,aimPos.y),
		},
		                         new Keyframe[] {
			new Keyframe(0,		startPos.z),
			new Keyframe(moveTime,aimPos.z),
		}).CreateEnd(moveTime,AniEndAction.Remove,End);


		AniLib.Scale_AniCurve(weapon_T,
		                      new Keyframe[] {
			new Keyframe(0,		2.0f,
			             0,	0),
			new Keyframe(moveTime,1.0f,
			             0,		0),
		},
		                      new Keyframe[] {
			new Keyframe(0,		2.0f),
			new Keyframe(moveTime,1.0f),
		},
		                      new Keyframe[] {
			new Keyframe(0,		2.0f),
			new Keyframe(moveTime,1.0f),
		}).CreateEnd(moveTime,AniEndAction.Remove,End);

		StartCoroutine(DelaySetUp());
	}

	void End(Transform t)
	{
		weapon_T.gameObject.SetActive(false);
		sppedLine1_GO.SetActive(false);
	}

	IEnumerator DelaySetUp()
	{

		// Waits at least one frame, so the aiming happens after EffectInit has returned and the
		// curves exist.
		yield return new WaitForSeconds(0.001f);

		weapon_T.LookAt(_enemyInstance.effectPos);

		// The line is put at the weapon only to take the weapon-to-target heading, then moved onto
		// the target while keeping it.
		sppedLine1_GO.transform.position = weapon_T.transform.position;
		sppedLine1_GO.transform.LookAt(_enemyInstance.effectPos);
		sppedLine1_GO.transform.position = _enemyInstance.effectPos;

		if(_playerMonsterInstance.myT.position.x > 1.0f)
		{
			sppedLine1_GO.transform.Translate(-0.1f,0,0);
		}else{
			sppedLine1_GO.transform.Translate(0.1f,0,0);
		}

		weapon_T.gameObject.SetActive(true);


		if(!Native.SystemInformation.IsLowEndDevice)
		{
			// _Value on the first child particle system's material follows the element: 1 gives 0,
			// 2 gives 0.4, 3 gives 0.7, 4 gives 0.5, 0 and 5 give 0.3; any other value changes
			// nothing.
			switch (_playerMonsterInstance.mData.mElement)
			{
			case 1:
				GetComponentsInChildren<ParticleSystem>()[0].GetComponent<Renderer>().material.SetFloat("_Value", 0);
				break;
			case 2:
				GetComponentsInChildren<ParticleSystem>()[0].GetComponent<Renderer>().material.SetFloat("_Value", 0.4f);
				break;
			case 3:
				GetComponentsInChildren<ParticleSystem>()[0].GetComponent<Renderer>().material.SetFloat("_Value", 0.7f);
				break;
			case 4:
				GetComponentsInChildren<ParticleSystem>()[0].GetComponent<Renderer>().material.SetFloat("_Value", 0.5f);
				break;
			case 0:
			case 5:
				GetComponentsInChildren<ParticleSystem>()[0].GetComponent<Renderer>().material.SetFloat("_Value", 0.3f);
				break;
			}
		}else{
			GetComponentsInChildren<ParticleSystem>()[0].GetComponent<Renderer>().material.shader = eleShader;
		}

		yield return new WaitForSeconds(0.001f);
		// One frame later the second speed line takes the first one's material.
		sppedLine2_R.material = sppedLine1_R.material;
	}
}
