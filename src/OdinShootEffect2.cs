/*
 * Drops the weapon from high above the camera onto the shared effect anchor over 0.6 seconds with
 * a speed line trail, playing an attack sound at setup and a hit sound on arrival. A coroutine
 * aims weapon and trail a frame later, tints a particle material by the player monster's element,
 * and hides the weapon after a further 0.8 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class OdinShootEffect2 : GamePlayEffectBase
{
	public Transform weapon_T;
	public GameObject sppedLine1_GO;
	
	public Renderer sppedLine1_R;
	public Renderer sppedLine2_R;

	public AudioClip attack_AC;
	public AudioClip hit_AC;
	public Shader eleShader;

	override public void EffectInit()
	{
		Vector3 aimPos = BriviriaParticleBank.instance.EffectPos_T.position;
		// The start is 20 above the camera and spread ten times the player monster's x offset: at
		// x = 3 it is (3 - 2) * 10 = 10 along x.
		Vector3 startPos = LabyrinthCamera.myT.position + new Vector3(( -2.0f + _playerMonsterInstance.myT.position.x ) * 10,20,0);

		if(Native.SystemInformation.IsLowEndDevice)
		{
			sppedLine1_GO.SetActive(false);
		}

		float moveTime = 0.6f;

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
		
		StartCoroutine(DelaySetUp());
	}

	/// <summary>
	/// Hides only the trail; the weapon is hidden by the final wait in DelaySetUp.
	/// </summary>
	void End(Transform t)
	{
		sppedLine1_GO.SetActive(false);
		AudioController.sfx.Play(hit_AC,true,false);
	}

	IEnumerator DelaySetUp()
	{
		yield return new WaitForSeconds(0.001f);
		AudioController.sfx.Play(attack_AC,true,false);

		weapon_T.LookAt(BriviriaParticleBank.instance.EffectPos_T.position);

		// Placed at the weapon to take the weapon-to-anchor heading, then moved onto the anchor
		// keeping it.
		sppedLine1_GO.transform.position = weapon_T.transform.position;
		sppedLine1_GO.transform.LookAt(BriviriaParticleBank.instance.EffectPos_T.position);
		sppedLine1_GO.transform.position = BriviriaParticleBank.instance.EffectPos_T.position;

		weapon_T.gameObject.SetActive(true);

		if(!Native.SystemInformation.IsLowEndDevice)
		{
			// Element 1 gives _Value 0, 2 gives 0.4, 3 gives 0.7, 4 gives 0.5, 0 and 5 give 0.3;
			// low-end devices swap in eleShader instead.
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
		sppedLine2_R.material = sppedLine1_R.material;

		// This lands roughly 0.8 seconds after the aim step, past the 0.6 second flight.
		yield return new WaitForSeconds(0.8f);
		
		weapon_T.gameObject.SetActive(false);
	}
}
