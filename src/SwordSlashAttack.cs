/// <summary>
/// Places and times a sword slash in GUI space. For enemy attacks, the big group appears at
/// absolutePos or a default spot. Player single attacks put the small group over the enemy at a
/// random angle. Player all-target attacks show the big group and then play
/// LabyrinthCamera.parent's animation. Each branch destroys the object after 1 or 1.5 s.
/// </summary>
public class SwordSlashAttack : GamePlayEffectBase
{
	public UnityEngine.GameObject smallGroup;
	public UnityEngine.GameObject bigGroup;
	public bool isAllAttrack;
	public bool isEnemyAttack;
	
	/// <summary>
	/// Consulted only for enemy attacks, so SetIsAbsolutePos and SetAbsolutePos must run before
	/// EffectInit.
	/// </summary>
	private bool isAbsolutePos;
	private UnityEngine.Vector3 absolutePos;
	
	public override void EffectInit ()
	{
		if ( isEnemyAttack == true )
		{
			if ( isAbsolutePos == true )
			{
				transform.position = absolutePos;
			}else
			{
				transform.position = new UnityEngine.Vector3( 2,-2.5f ,GUILib.getLayerZPos(8)  );
			}
			// The integer roll gives 0 or 1, so the base is 90 or 270 degrees plus up to ±25. A
			// roll of 0 with jitter -20 gives 70.
			transform.eulerAngles = new UnityEngine.Vector3( 0,0, UnityEngine.Random.Range( 0,2) * 180 + 90 + UnityEngine.Random.Range( -25f, 25f ) );
			bigGroup.SetActive( true );
			
			UnityEngine.Destroy( gameObject , 1.5f );
		}else
		{
			if ( isAllAttrack == false)
			{
				transform.eulerAngles = new UnityEngine.Vector3( 0,0, UnityEngine.Random.Range(0f,360f) );
				transform.position = GUILib.cameraPosToGUICameraPos( _enemyInstance.effectPos );
				// Keeps the converted x and y and moves the depth to GUI layer -14.
				transform.position = new UnityEngine.Vector3( transform.position.x, transform.position.y , GUILib.getLayerZPos(-14) );
				smallGroup.SetActive( true );
				
				UnityEngine.Destroy( gameObject , 1 );
			}else
			{
				transform.position = new UnityEngine.Vector3( 2 ,-1 ,GUILib.getLayerZPos(-14) );
				transform.eulerAngles = new UnityEngine.Vector3( 0,0, UnityEngine.Random.Range( 0,2) *180 + 90 + UnityEngine.Random.Range( -25f, 25f ) );
				bigGroup.SetActive( true );
				// The camera animation starts 0.05 s later through DelayCameraAnimation.
				StartCoroutine( DelayCameraAnimation( ) );
				
				UnityEngine.Destroy( gameObject , 1.5f );
			}
		}
	}

	private System.Collections.IEnumerator DelayCameraAnimation(  )
	{
		yield return new UnityEngine.WaitForSeconds( 0.05f );
		LabyrinthCamera.parent.GetComponent<UnityEngine.Animation>().Play();
	}
	
	public void SetAbsolutePos( UnityEngine.Vector3 value )
	{
		absolutePos = value;
	}
	
	public void SetIsAbsolutePos( bool value )
	{
		isAbsolutePos = value;
	}
}
