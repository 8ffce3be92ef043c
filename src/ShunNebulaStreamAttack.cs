/// <summary>
/// Moves the stream to the enemy's effect point converted by GUILib.cameraPosToGUICameraPos, sets
/// local depth to 30 and shows it. All-target attacks fix local x and y at 2 and -0.8.
/// </summary>
public class ShunNebulaStreamAttack : GamePlayEffectBase
{
	public bool isAllAttack;
	public UnityEngine.GameObject stream_GO;

	public override void EffectInit ()
	{
		if ( isAllAttack == false)
		{
			transform.position = GUILib.cameraPosToGUICameraPos( _enemyInstance.effectPos );
			transform.localPosition = new UnityEngine.Vector3( transform.localPosition.x,transform.localPosition.y , 30 );
		}else
		{
			transform.position = GUILib.cameraPosToGUICameraPos( _enemyInstance.effectPos );
			transform.localPosition = new UnityEngine.Vector3( 2 ,-0.8f , 30 );
		}

		stream_GO.SetActive (true);
	}
}
