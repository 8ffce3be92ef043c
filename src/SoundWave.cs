/// <summary>
/// Aims a wave effect at the enemy. Single attacks start at the camera, shift sideways by the
/// player's x and look at the enemy. All-target attacks ride on the camera with the anchor's yaw
/// and play the camera animation after 0.2 s. Both are destroyed after 1 s.
/// </summary>
public class SoundWave : GamePlayEffectBase
{
	public bool isAllAttrack;
	
	private bool isAbsolutePos;
	private UnityEngine.Vector3 absolutePos;
	
	public override void EffectInit ()
	{
		if ( isAllAttrack == false )
		{
			transform.position = LabyrinthCamera.myT.position;
			transform.eulerAngles = BriviriaParticleBank.instance.EffectPos_T.eulerAngles;
			// Translate uses local axes, so a player x of 4 shifts the wave (-2 + 4) × 0.75 = 1.5
			// right and 0.5 down.
			transform.Translate( ( -2 + _playerMonsterInstance.myT.position.x )*0.75f ,-0.5f , 0 );
			transform.LookAt( _enemyInstance.effectPos );
			UnityEngine.Destroy( gameObject , 1);
		}else
		{
			transform.parent = LabyrinthCamera.myT;
			transform.localPosition = UnityEngine.Vector3.zero;
			transform.eulerAngles = new UnityEngine.Vector3( 0, BriviriaParticleBank.instance.EffectPos_T.eulerAngles.y,0 );
			
			StartCoroutine( DelayCameraAnimation( ) );
			UnityEngine.Destroy( gameObject , 1);
		}
	}
	
	private System.Collections.IEnumerator DelayCameraAnimation(  )
	{
		yield return new UnityEngine.WaitForSeconds( 0.2f );
		LabyrinthCamera.parent.GetComponent<UnityEngine.Animation>().Play();
	}
}
