/*
 * Fades a tk2d sprite, or else a material, between transparent and opaque white by moving alpha by
 * speed per second each frame, then disables itself once the end is reached.
 */
using UnityEngine;

public class FadeAnimation : MonoBehaviour {
	public tk2dSprite tk2ds;
	public Material mat;
	public float speed = 1;
	
	public bool isFadeIn = true;
	
	float a;
	
	void Awake() {
		if(isFadeIn)
			FadeIn();
		else
			FadeOut();
		
	}
	
	void Update(){	
		if(isFadeIn)
			AlphaChange(true);
		else
			AlphaChange(false);
	}
	
	public void FadeIn() {
		a = 0;
		isFadeIn = true;
		enabled = true;
	}
	
	public void FadeOut() {
		a = 1;
		
		isFadeIn = false;
		enabled = true;
	}
	
	private void AlphaChange(bool increase) {
		
		if(increase)
			a += (Time.deltaTime * speed);
		else
			a -= (Time.deltaTime * speed);
		
		// Crossing 1 or 0 ends the fade, and disabling stops Update until FadeIn or FadeOut
		// enables it again.
		if((increase && a >= 1f) || (!increase && a <= 0f))
		{
			// Snaps any overshoot to the end value, so 1.02 becomes exactly 1.
			float result = (a >= 1f)? 1 : 0;
			
			if(tk2ds != null)
				tk2ds.color = new Color(1f, 1f, 1f, result);
			else if(mat != null)
				mat.color = new Color(1f, 1f, 1f, result);
			
			enabled = false;
		}
		else {
		
			if(tk2ds != null)
				tk2ds.color = new Color(1f, 1f, 1f, a);
			else if(mat != null)
				mat.color = new Color(1f, 1f, 1f, a);
		}
	}
}
