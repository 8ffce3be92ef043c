/// <summary>
/// Places the chains under the effect anchor at the enemy's effect point with
/// LabyrinthCamera.parent's rotation, then shows them.
/// </summary>
public class ShunNebulaChainsAttack : GamePlayEffectBase
{
	public UnityEngine.GameObject chains_GO;
	public UnityEngine.Animator animator;

	public override void EffectInit ()
	{
		transform.eulerAngles = LabyrinthCamera.parent.transform.eulerAngles;
		transform.parent = BriviriaParticleBank.instance.EffectPos_T;
		transform.position = _enemyInstance.effectPos;
		transform.LookAt( _enemyInstance.effectPos );
		// Only local height is overridden, to 1.4 above the anchor, so the enemy's horizontal
		// offset is kept.
		transform.localPosition = new UnityEngine.Vector3( transform.localPosition.x,1.4f,transform.localPosition.z );

		chains_GO.SetActive (true);
	}
}
