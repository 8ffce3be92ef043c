/*
 * Drives a child particle system as a GPItem effect, tinting it by element and starting or
 * stopping its playback on enable and disable.
 */
using UnityEngine;

public class ComboEffect : GPItem
{
	ParticleSystem ps;
	// Use this for initialization
	void Awake () {
		// Takes the first ParticleSystem on this object or its children.
		ps = GetComponentInChildren<ParticleSystem>();
		base.Awake ();
	}

	public override void SetElement (int element)
	{
		ps.startColor = Element.ELEMENTCOLOR[element];
	}

	protected override void _Enable ()
	{
		ps.gameObject.SetActive (true);
		ps.Play ();
	}

	protected override void _Disable ()
	{

		ps.Stop ();
		ps.gameObject.SetActive (false);
	}
}
