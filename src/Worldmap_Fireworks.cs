/*
 * Plays a world map fireworks display with an animated mascot and plays an explosion sound
 * whenever a firework system loses particles.
 */
using UnityEngine;
using System.Collections.Generic;
using TOS;

public class Worldmap_Fireworks : MonoBehaviour
{
    private List<ParticleSystem> ps = new List<ParticleSystem>();
    public ParticleSystem[] otherPS;
    public ParticleSystem[] fireworks;
    public tk2dSpriteAnimator mascot;
	
	private int[] particleCounts;

	/// <summary>
	/// Each system is stopped and then played again; ps is filled in Start, so a call before Start
	/// only plays the mascot.
	/// </summary>
	public void Play()
	{
		mascot.Play();
        for (int i = 0; i < ps.Count; i++) {
            ps[i].Stop();
            ps[i].Play();
        }
	}
	
	public void Stop()
	{
		mascot.Stop();
        for (int i = 0; i < ps.Count; i++) {
            ps[i].Stop();
        }
        gameObject.SetActive(false);
	}

	void Start () {
        ps = new List<ParticleSystem>();
        ps.AddRange(otherPS);
        ps.AddRange(fireworks);
	
		particleCounts = new int[fireworks.Length];
	}
	
	void Update () {
		for(int i = 0; i < particleCounts.Length; i++)
		{
			int c = fireworks[i].particleCount;
			// A drop since last frame, for example 12 particles down to 3, plays the sound once
			// for that system.
			if( c < particleCounts[i] )
				AudioController.sfx.Play(SfxId.FIREWORK_EXPLODE);
			particleCounts[i] = c;
		}
	}
}
