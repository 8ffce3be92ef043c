/*
 * Spins its transform around the world up axis each frame, scaled by frame time.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour {

	private    float spinSpeed = 0;
	
	void Update() 
	{
		transform.RotateAround(Vector3.up, spinSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// SpinLeft and SpinRight only flip the sign of the speed.
	/// </summary>
	void SpinLeft() 
	{
		spinSpeed = 4.0f;
	}
	
	void SpinRight() 
	{
		spinSpeed = -4.0f;
	}
	
	void StopSpinning() 
	{
		spinSpeed = 0;
	}
}
