/*
 * RemoveGO plays the close animation, then Update destroys this object once playback stops.
 */
using UnityEngine;

public class Remove_GameOver : iMonoBehaviour {
	
	public bool DestroyTrue = false;
	
	void Update()
	{
		if( DestroyTrue && !this.animation.isPlaying)
			Destroy(gameObject);
	}
	
	public void RemoveGO() {
		DestroyTrue = true;
		this.animation.Play("CloseLostEffect");
	}
}
