/// <summary>
/// Animates a stick through a shared pivot, the parent of stickLv1_GO. Single attacks aim at the
/// enemy and pass AniLib a keyframe curve that thrusts the pivot up and back within 0.5 s.
/// All-target attacks clone the effect material, then run AttackProcess. AttackProcess scales,
/// moves and spins the pivot in parallel coroutines, snaps it to its end pose at 1 s, shows the
/// burst, and then lets Update fade the clone.
/// </summary>
public class StickAttack : GamePlayEffectBase
{
	public bool isAllAttrack;
	
	private bool isAbsolutePos;
	private UnityEngine.Vector3 absolutePos;

	public UnityEngine.GameObject stickLv1_GO;
	public UnityEngine.GameObject stickLv2_GO;
	
	public UnityEngine.Animator animator;

	public UnityEngine.Renderer[] effectRendererList;
	public UnityEngine.Material effectMat;

	public UnityEngine.GameObject brustEffect_GO;

	/// <summary>
	/// Every coroutine writes this transform's scale, position or rotation.
	/// </summary>
	private UnityEngine.Transform stickParent;
	
	/// <summary>
	/// Set by StickStopUpdate and SingleAttackProcess. Each movement loop exits once it is true.
	/// </summary>
	private bool stopCoroutine;
	
	public override void EffectInit ()
	{
		if ( isAllAttrack == false )
		{
			transform.position = LabyrinthCamera.myT.position;
			transform.eulerAngles = BriviriaParticleBank.instance.EffectPos_T.eulerAngles;
			transform.Translate( (-2+ _playerMonsterInstance.myT.position.x )*0.75f ,-0.5f , 0 );
			transform.LookAt( _enemyInstance.effectPos );
			// Position is replaced by the enemy's effect point, so only the rotation from the
			// LookAt above is kept.
			transform.position = _enemyInstance.effectPos ;
			
			stickParent = stickLv1_GO.transform.parent;
			
			stickParent.localPosition = new UnityEngine.Vector3( 0,-15,0 );
			
			 // The y keys go from -15 up to -3.5 at 1/3 s and back to -15 at 0.5 s. The x and z
			 // keys are all zero.
			 AniLib.LocalPosition_AniCurve( stickParent ,
			              new UnityEngine.Keyframe[2]{
				new UnityEngine.Keyframe( 0,0,0,0 ),
				new UnityEngine.Keyframe( 0,0 )},
			              new UnityEngine.Keyframe[3]{
				new UnityEngine.Keyframe( 0,-15,0,0 ),
				new UnityEngine.Keyframe( 1/3f,-3.5f,0,0 ),
				new UnityEngine.Keyframe( 0.5F,-15,0,0 )},
			              new UnityEngine.Keyframe[2]{
				new UnityEngine.Keyframe( 0,0,0,0 ),
				new UnityEngine.Keyframe( 0,0 )}
			).CreateEnd(0.5f , AniEndAction.DESTROY_GAMEOBJECT );
		}else
		{
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			transform.localPosition = UnityEngine.Vector3.zero;
			transform.localEulerAngles = UnityEngine.Vector3.zero;
			// Cloning keeps the alpha fade in Update off the assigned material asset. Every listed
			// renderer shares the clone.
			effectMat = new UnityEngine.Material( effectMat );
			
			for ( int i = 0; i < effectRendererList.Length ; i++ )
			{
				effectRendererList[i].material = effectMat;
			}

			stickParent = stickLv1_GO.transform.parent;

			StartCoroutine( AttackProcess() );
		}

		if ( _playerMonsterInstance.mData.mData.monsterId != 1088 )
		{
			stickLv1_GO.SetActive( true );

		}else
		{
			stickLv2_GO.SetActive( true );
		}
		
	}
	
	/// <summary>
	/// Each of the three coroutines reaches its end value in about 1 s, and StickStopUpdate then
	/// snaps the exact pose. After the burst, a wait of 0.1 × 10/6 ≈ 0.167 s passes before enabling
	/// the component starts the material fade.
	/// </summary>
	public System.Collections.IEnumerator AttackProcess()
	{
		StartCoroutine( StickScaleProcess() );
		StartCoroutine( StickMoveProcess() );
		StartCoroutine( StickRotateProcess() );
		
		yield return new UnityEngine.WaitForSeconds( 1 );

		StickStopUpdate();
		
		brustEffect_GO.SetActive( true );
		yield return new UnityEngine.WaitForSeconds( 0.1F * 10/6f );
		this.enabled = true;
	}

	public System.Collections.IEnumerator SingleAttackProcess()
	{
		StartCoroutine( StickMoveProcessForSingle() );
		
		yield return new UnityEngine.WaitForSeconds( 0.5f );
		
		stopCoroutine = true;
		// Returns the pivot to its start height after the 0.5 s run.
		stickParent.localPosition = new UnityEngine.Vector3( 0,-15,0 );
		
	}

	/// <summary>
	/// Sets the flag that ends every loop and writes the end values they aim for: scale 0.45, y
	/// 1.84 and 1620 degrees.
	/// </summary>
	public void StickStopUpdate()
	{
		stopCoroutine = true;

		stickParent.localScale = new UnityEngine.Vector3( 0.45f, 0.45f , 0.45f );
		stickParent.localPosition = new UnityEngine.Vector3( 0,1.84f,0 );
		stickParent.localEulerAngles = new UnityEngine.Vector3( 0,0,1620 );
	}
	
	public System.Collections.IEnumerator StickMoveProcessForSingle()
	{
		stickParent.localPosition = new UnityEngine.Vector3( 0,-15,0 );
		
		UnityEngine.Vector3 v3Val = new UnityEngine.Vector3( 0f , 11.5f , 0f );
		
		// Steps are fixed and not scaled by time. One upward step of 11.5 × 66.67 ≈ 766.7 takes y
		// from -15 to about 751.7, then two downward steps of about 383.3 bring it back near -15.
		float speed = 66.66667f;
		
		while( stickParent.localPosition.y < -3.5f && stopCoroutine == false )
		{
			stickParent.localPosition += new UnityEngine.Vector3( v3Val.x*speed , v3Val.y * speed , v3Val.z * speed);
			yield return new UnityEngine.WaitForSeconds( 0.005f );
		}
		
		v3Val = new UnityEngine.Vector3( 0f , -11.5f , 0f );
		speed = 33.333336f;
		while( stickParent.localPosition.y > -15 && stopCoroutine == false )
		{
			if ( stopCoroutine == true )
			{
				yield break;
			}
			
			stickParent.localPosition += new UnityEngine.Vector3( v3Val.x*speed , v3Val.y * speed , v3Val.z * speed);
			yield return new UnityEngine.WaitForSeconds( 0.005f );
		}
	}
	
	public System.Collections.IEnumerator StickScaleProcess()
	{
		stickParent.localScale = new UnityEngine.Vector3( 0.25f, 0.25f , 0.25f );
		
		// Growth starts after about 0.167 s at 0.2 per second, so scale would reach 0.45 near 1.17
		// s. The snap at 1 s in AttackProcess gets there first.
		yield return new UnityEngine.WaitForSeconds( 0.1f * 10/6f );
		
		UnityEngine.Vector3 v3Val = new UnityEngine.Vector3( 0.2f , 0.2f , 0.2f );
		while( stickParent.localScale.x < 0.45f && stopCoroutine == false )
		{
			stickParent.localScale += new UnityEngine.Vector3( v3Val.x*UnityEngine.Time.deltaTime , v3Val.y * UnityEngine.Time.deltaTime , v3Val.z * UnityEngine.Time.deltaTime);
			yield return new UnityEngine.WaitForSeconds( UnityEngine.Time.deltaTime );
		}
		stickParent.localScale = new UnityEngine.Vector3( 0.45f, 0.45f , 0.45f );
	}
	
	public System.Collections.IEnumerator StickMoveProcess()
	{
		// Phase one moves (0, 10, 3.2) per second until z reaches -1.6, which takes about 0.5 s
		// and brings y to about 5. Phase two moves (0, -6.32, 3.2) per second for another 0.5 s
		// and ends near y 1.84, z 0.
		stickParent.localPosition = new UnityEngine.Vector3( 0,0,-3.2f );
		UnityEngine.Vector3 v3Val = new UnityEngine.Vector3( 0f , 5f , 1.6f );

		while( stickParent.localPosition.z < -1.6f && stopCoroutine == false )
		{
			stickParent.localPosition += new UnityEngine.Vector3( v3Val.x*UnityEngine.Time.deltaTime *2, v3Val.y*UnityEngine.Time.deltaTime*2 , v3Val.z*UnityEngine.Time.deltaTime*2 );
			
			yield return new UnityEngine.WaitForSeconds( UnityEngine.Time.deltaTime );
		}
		
		v3Val = new UnityEngine.Vector3( 0f , -3.16f , 1.6f );
		while( stickParent.localPosition.z < 0 && stopCoroutine == false )
		{
			if ( stopCoroutine == true )
			{
				yield break;
			}

			stickParent.localPosition += new UnityEngine.Vector3( v3Val.x*UnityEngine.Time.deltaTime *2, v3Val.y*UnityEngine.Time.deltaTime*2 , v3Val.z*UnityEngine.Time.deltaTime*2 );
			yield return new UnityEngine.WaitForSeconds( UnityEngine.Time.deltaTime );
		}
		
		stickParent.localPosition = new UnityEngine.Vector3( 0,1.84f,0 );
	}
	
	public System.Collections.IEnumerator StickRotateProcess()
	{
		stickParent.localEulerAngles = new UnityEngine.Vector3( 0,0,0 );
		float angle = 0;
		// At 1620 degrees per second, four and a half turns take about 1 s.
		while( angle < 1620 && stopCoroutine == false )
		{
			angle += 1620 * UnityEngine.Time.deltaTime;
			stickParent.localEulerAngles = new UnityEngine.Vector3( 0,0,angle );
			
			yield return new UnityEngine.WaitForSeconds( UnityEngine.Time.deltaTime );
		}
		
		stickParent.localEulerAngles = new UnityEngine.Vector3( 0,0,1620 );
	}
	
	public void CameraAni()
	{
		LabyrinthCamera.parent.GetComponent<UnityEngine.Animation>().Play();
	}

	void Update()
	{
		// Alpha drops by 5 per second, so an opaque clone fades in about 0.2 s, after which the
		// component switches off.
		effectMat.color -= new UnityEngine.Color( 0,0,0, UnityEngine.Time.deltaTime*5 );
		if( effectMat.color.a <= 0 )
		{
			this.enabled = false;
		}
	}
}
