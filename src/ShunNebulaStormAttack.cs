/// <summary>
/// Parents the storm under the effect anchor with LabyrinthCamera.parent's rotation, 2 units above
/// the anchor, then shows it.
/// </summary>
public class ShunNebulaStormAttack : GamePlayEffectBase
{
	public bool isAllAttack;
	public UnityEngine.GameObject storm_GO;

	public override void EffectInit ()
	{
		// Both branches apply the same rotation, parent and offset, so isAllAttack does not change
		// placement.
		if ( isAllAttack == false)
		{
			transform.eulerAngles = LabyrinthCamera.parent.transform.eulerAngles;
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			transform.localPosition = new UnityEngine.Vector3( 0,2,0);
		}else
		{
			transform.eulerAngles = LabyrinthCamera.parent.transform.eulerAngles;
			transform.parent = BriviriaParticleBank.instance.EffectPos_T;
			transform.localPosition = new UnityEngine.Vector3( 0,2,0);
		}
		storm_GO.SetActive (true);
	}
}
