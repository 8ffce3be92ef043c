/*
 * Heals the enemy at each whole-round end by a capped percent of its max HP, based on how many
 * gems of its element were eaten that round. Activation subscribes two skill events: combo eats
 * add to per-level counts, and round end turns them into a heal and resets them.
 */
using UnityEngine;

public class EatGemHealEnemy : NewEnemyAttribute
{
	private float _lv1HealPercent = 0;
	private float _lv2HealPercent = 0;
	private float _maxPercent = 0;
	
	private int _element;

	public EatGemHealEnemy (int element, float lv1HealPercent, float lv2HealPercent, float maxPercent)
	{
		_element = element;
		_lv1HealPercent = lv1HealPercent;
		_lv2HealPercent = lv2HealPercent;
		_maxPercent = maxPercent;
	}

	protected override void _Activate ()
	{
		SkillInstance.endWholeRoundEvent += EndRound;
		SkillInstance.eatComboEvent += EatComboFunc;
	}

	protected override void _DeActivate ()
	{
		SkillInstance.endWholeRoundEvent -= EndRound;
		SkillInstance.eatComboEvent -= EatComboFunc;
	}

	private int _lv1Count = 0;
	private int _lv2Count = 0;
	
	/// <summary>
	/// Checks only the first numEaten gems, and any level other than 1 counts as level 2.
	/// </summary>
	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		for(int i=0;i<numEaten;++i) {
			if(eatenGem[i].element == _element) {
				if(eatenGem[i].gemLv == 1) {
					++_lv1Count;
				}else{
					++_lv2Count;
				}
			}
		}
	}

	void EndRound ()
	{
		// For example, 3 level-1 gems at 0.05 and 1 level-2 gem at 0.1 give 0.25 before the cap.
		float percentHeal = _lv1Count*_lv1HealPercent + _lv2Count*_lv2HealPercent;
		if(percentHeal > _maxPercent) {
			percentHeal = _maxPercent;
		}
		if(percentHeal > 0) {
			_enemyInstance.Heal(percentHeal*_enemyInstance.mData.mMaxHP);
		}
		// Counts reset even when nothing is healed.
		_lv1Count = 0;
		_lv2Count = 0;
	}
}
