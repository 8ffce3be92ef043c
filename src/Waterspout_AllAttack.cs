/// <summary>
/// Copies the effect anchor's position and rotation. CameraAni plays LabyrinthCamera.parent's
/// animation when called.
/// </summary>
public class Waterspout_AllAttack : GamePlayEffectBase
{
	public override void EffectInit ()
	{
		transform.position = BriviriaParticleBank.instance.EffectPos_T.position;
		transform.eulerAngles = BriviriaParticleBank.instance.EffectPos_T.eulerAngles;
	}
	
	public void CameraAni()
	{
		LabyrinthCamera.parent.GetComponent<UnityEngine.Animation>().Play();
	}
}
