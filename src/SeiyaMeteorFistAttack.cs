/// <summary>
/// Parents the effect under the bank's effect anchor, moves it onto the enemy's effect point and
/// activates the meteor object.
/// </summary>
public class SeiyaMeteorFistAttack : GamePlayEffectBase
{
	public UnityEngine.GameObject meteor_GO;
	
	public override void EffectInit ()
	{
		transform.parent = BriviriaParticleBank.instance.EffectPos_T;
		transform.localPosition = UnityEngine.Vector3.zero;
		transform.position = _enemyInstance.effectPos ;
		meteor_GO.SetActive (true);
	}
}
