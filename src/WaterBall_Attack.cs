/// <summary>
/// Moves the effect onto the enemy's effect point with the anchor's rotation, then 0.1 units back
/// along its own forward axis. DisableBall hides the ball object.
/// </summary>
public class WaterBall_Attack : GamePlayEffectBase
{
	public UnityEngine.GameObject ball;

	public override void EffectInit ()
	{
		transform.position = _enemyInstance.effectPos ;
		transform.eulerAngles = BriviriaParticleBank.instance.EffectPos_T.eulerAngles;
		transform.Translate( new UnityEngine.Vector3( 0 , 0 , -0.1f ) );
	}

	public void DisableBall()
	{
		ball.SetActive( false );
	}
}
