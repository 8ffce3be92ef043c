/// <summary>
/// Tints every stamp renderer with a colour chosen by elementType and turns the effect toward the
/// enemy. EffectInit applies the tint first through SetMaterilColor and Common.HexToColor, then the
/// aim.
/// </summary>
public class ThunderLight : GamePlayEffectBase
{
	public PE_Element elementType;

	public UnityEngine.Renderer[] stampThunder_Renderers;

	public bool isAllAttrack;

	private string water_Hex = "00FFB580";
	private string fire_Hex = "FFA30080";
	private string grass_Hex = "00FFB580";
	private string light_Hex = "F0FF0080";
	private string dark_Hex = "FFFFFF7F";

	public override void EffectInit ()
	{
		// An elementType of 0, the field's default, matches no case and leaves the tints
		// unchanged.
		switch( elementType )
		{
		case PE_Element.WATER:
			SetMaterilColor( water_Hex );
			break;

		case PE_Element.FIRE:
			SetMaterilColor( fire_Hex );
			break;

		case PE_Element.GRASS:
			SetMaterilColor( grass_Hex );
			break;

		case PE_Element.LIGHT:
			SetMaterilColor( light_Hex );
			break;

		case PE_Element.DARK:
			SetMaterilColor( dark_Hex );
			break;

		}

		SetThubderDegree( _enemyInstance );

	}

	void SetMaterilColor( string hexColor )
	{
		for( int i = 0;i < stampThunder_Renderers.Length;i++ )
		{
			// Renderer.material gives each renderer its own material instance before _TintColor is
			// set.
			stampThunder_Renderers[i].material.SetColor( "_TintColor" , Common.HexToColor( hexColor ) );
		}
	}

	void SetThubderDegree( EnemyInstance _Instance )
	{
		// Aims at the EnemyInstanceReference under the enemy's face transform, raised by 0.2
		// units.
		gameObject.transform.LookAt( _Instance.monsterFaceT.GetComponentInChildren<EnemyInstanceReference>().transform.position + new UnityEngine.Vector3( 0 , 0.2f ,0 ) );
	}

	public enum PE_Element
	{
		WATER = 1,
		FIRE,
		GRASS,
		LIGHT,
		DARK
	}
}
