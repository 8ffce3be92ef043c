/// <summary>
/// Stores the settings for a timed status skill and, on activation, passes them to a new
/// AddExtraFullAttackByTotalAttackStatus for the given player monster. Damage percent and effect
/// type are held in the OBDEZA parameter wrappers behind private properties.
/// </summary>
public class AddExtraFullAttackByTotalAttackAS:PlayerStatusActiveSkill{
	IconIndex _iconIndex;
	bool _considerDefence;
	bool _ignoreElement;
	readonly int _element;
	OBDEZA.MFloatParam _e_damagePercent=new OBDEZA.MFloatParam();
	float _damagePercent{get{return _e_damagePercent.Value;}set{_e_damagePercent.Value=value;}}
	OBDEZA.MIntParam _e_effectType=new OBDEZA.MIntParam(0);
	int _effectType{get{return _e_effectType.Value;}set{_e_effectType.Value=value;}}
	public AddExtraFullAttackByTotalAttackAS(IconIndex iconIndex,int numOfTurn,int id,float damagePercent,int element,bool considerDefence=true,bool ignoreElement=true,int effectType=0){
		_grouping=new int[]{ 126 };
		_id=id;_numOfTurn = numOfTurn;
		_iconIndex=iconIndex;
		_considerDefence=considerDefence;
		_ignoreElement=ignoreElement;
		_damagePercent=damagePercent;
		_element=element;
		_effectType=effectType;
	}

	public override void Activate(PlayerMonsterInstance playerMonster){
		// The wrapped damage percent and effect type are read at call time, so the new status gets
		// their current values.
		SkillInstance.lab.AddStatus(new AddExtraFullAttackByTotalAttackStatus(
			playerMonster,_iconIndex,_numOfTurn,_id,_damagePercent,_element,_considerDefence,_ignoreElement,_effectType),true);		
	}
}
