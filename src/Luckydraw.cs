/*
 * Carries one draw's cards and return view to the draw result screen; the constructor keeps only
 * the machine, card lists, back view and effect type, so drawCardType stays NORMAL and canSkip
 * false.
 */
using System.Collections.Generic;

/// <summary>A batch of drawn cards, handed to the draw result screen.</summary>
public class Luckydraw
{
	public enum DrawCardType
	{
		NORMAL,
		SinglePlayerPVE
	}

	public TOS.DrawMachineType machineType;
	public List<int> cardIds;
	public List<int> stackableMonsterIds;
	public ViewIndex backViewIndex;
	public int machineEffectType;
	public DrawCardType drawCardType;
	public bool canSkip;

	public Luckydraw(TOS.DrawMachineType machineType, List<int> cardIds, List<int> stackableMonsterIds, int diamonds, int coins, ViewIndex backViewIndex, bool isFree, int machineEffectType, bool isTenDraw, bool isGuaranteed)
	{
		this.machineType = machineType;
		// The caller's lists are kept by reference, so later changes to them show here.
		this.cardIds = cardIds;
		this.stackableMonsterIds = stackableMonsterIds;
		this.backViewIndex = backViewIndex;
		this.machineEffectType = machineEffectType;
	}
}
