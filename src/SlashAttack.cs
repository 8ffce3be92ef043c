/// <summary>
/// Places and times a slash effect in GUI space. Enemy attacks show the big group at an absolute or
/// default spot. Player single attacks show the small group over the enemy at a random angle.
/// Player all-target attacks show the big group and play the camera animation. Each branch
/// schedules its own destruction.
/// </summary>
public class SlashAttack : GamePlayEffectBase
{
	public UnityEngine.GameObject smallGroup;
	public UnityEngine.GameObject bigGroup;
	public bool isAllAttrack;
	public bool isEnemyAttack;

	/// <summary>
	/// Read only when isEnemyAttack is true, so callers must set it and absolutePos through the
	/// setters before EffectInit runs.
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
			// Random.Range(0,2) on ints returns 0 or 1, so the base angle is 90 or 270 degrees,
			// plus up to 25 either way. A roll of 1 with jitter 10 gives 280.
			transform.eulerAngles = new UnityEngine.Vector3( 0,0, UnityEngine.Random.Range( 0,2) *180 + 90 + UnityEngine.Random.Range( -25f, 25f ) );
			bigGroup.SetActive( true );

			UnityEngine.Destroy( gameObject , 1.5f );
		}else
		{
			if ( isAllAttrack == false)
			{
				transform.eulerAngles = new UnityEngine.Vector3( 0,0, UnityEngine.Random.Range(0f,360f) );
				transform.position = GUILib.cameraPosToGUICameraPos( _enemyInstance.effectPos );
				// Keeps the converted x and y but forces the depth onto GUI layer -14.
				transform.position = new UnityEngine.Vector3( transform.position.x, transform.position.y , GUILib.getLayerZPos(-14) );
				smallGroup.SetActive( true );
				
				UnityEngine.Destroy( gameObject , 1 );
			}else
			{
				transform.position = new UnityEngine.Vector3( 2 ,-1 ,GUILib.getLayerZPos(-14) );
				transform.eulerAngles = new UnityEngine.Vector3( 0,0, UnityEngine.Random.Range( 0,2) *180 + 90 + UnityEngine.Random.Range( -25f, 25f ) );
				bigGroup.SetActive( true );
				// LabyrinthCamera.parent's animation starts 0.05 s later, and the object is
				// destroyed at 1.5 s.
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
