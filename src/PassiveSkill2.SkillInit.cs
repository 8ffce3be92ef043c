/*
 * Maps a passive-skill id to a newly built passive-skill object, and returns an EmptyPassiveSkill
 * for any id outside the contiguous block 1535–1598. Most ids build a GenericPS from a condition
 * array and an outcome array of equal length. Condition slots may be null, and matching slots in
 * the two arrays sit at the same positions. Six ids combine several passive skills inside a
 * MultiPassiveSkill. Nothing is cached: each call allocates fresh condition, outcome and helper
 * objects, so the caller owns the whole graph. Many ids reuse one template with one varying
 * number, so changing one variant usually means changing its siblings.
 */
using System;

public abstract partial class PassiveSkill2 : SkillInstance
{
	/// <summary>
	/// The result depends on the id alone. No instance or static state is read, so repeated calls
	/// with the same id give equal but separate object graphs. Ids must match a case label exactly;
	/// there is no range or nearest-match lookup.
	/// </summary>
	public static PassiveSkill2 SkillInit_PassiveSkill3(int id)
	{
		// Every case label ends in a return, so the method has no code path after the switch.
		switch (id)
		{
		// In C#, default is chosen only when no case label equals the id, so putting it first does
		// not change which case wins. For example, 1534 and 1599 both land here.
		default:
			// Returning an EmptyPassiveSkill rather than null means callers can use the result
			// without a null check, even for an unknown id.
			return new EmptyPassiveSkill();
		// The three condition slots each get their own SC_Multi. Each one pairs the element list
		// {1,4} with the race filter {10} and sets turnOffSkillBoostRace. The second outcome takes
		// its value from FloatBaseOnMechSyncPercent, whose arrays line up as pairs: 0 with 1f and
		// 100 with 2f.
		case 1535:
			// The three SC_Multi blocks are identical but built separately, so no condition
			// instance is shared between slots. A change to the requirement has to be copied into
			// all three.
			return new GenericPS(new SkillCondition[3]
			{
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveElement(new int[2]
					{
						1,
						4
					}),
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						10
					}, false, true, false, false)
				}, turnOffSkillBoostRace: true),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveElement(new int[2]
					{
						1,
						4
					}),
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						10
					}, false, true, false, false)
				}, turnOffSkillBoostRace: true),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveElement(new int[2]
					{
						1,
						4
					}),
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						10
					}, false, true, false, false)
				}, turnOffSkillBoostRace: true)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f, 1f, 1.5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnMechSyncPercent(new float[2]
				{
					1f,
					2f
				}, new int[2]
				{
					0,
					100
				})),
				new SO_AlterMoveGemTime(1f, GemMoveTimeEvent.GemTimePriority.Level1000)
			});
		// This uses the single-outcome constructor and passes no condition at all. That differs
		// from cases such as 1537, which pass an array of nulls.
		case 1536:
			// Race ids 3 and 8 go together in one array under BASE_ON_RACE, and that array is
			// followed by the scalars 4f, 1f, 1f.
			return new GenericPS(new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2]
			{
				3,
				8
			}, 4f, 1f, 1f));
		// By C# rules, new SkillCondition[3] with no initializer holds three nulls, one for each
		// outcome position.
		case 1537:
			// SO_ChangeEatGemMinNum takes six leading -1 scalars, then a seven-entry array whose
			// first entry is -1 and whose other six entries are 3, then a final -1.
			// SO_cannotChangeDropChane takes no arguments.
			return new GenericPS(new SkillCondition[3], new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					8
				}, 3.5f, 1f, 1.5f),
				new SO_ChangeEatGemMinNum(-1, -1, -1, -1, -1, -1, new int[7]
				{
					-1,
					3,
					3,
					3,
					3,
					3,
					3
				}, -1),
				new SO_cannotChangeDropChane()
			});
		// Of the four condition slots, only the third (index 2) is set; the rest are null.
		// Inserting an outcome anywhere means inserting a matching condition slot, or later
		// outcomes shift against their conditions.
		case 1538:
			// SC_NumGemAtePerCombo gets 5 and the full list 1 through 6. The first outcome
			// combines element-or-race ids {5,8} at 6f.
			return new GenericPS(new SkillCondition[4]
			{
				null,
				null,
				new SC_NumGemAtePerCombo(5, new int[6]
				{
					1,
					2,
					3,
					4,
					5,
					6
				}),
				null
			}, new SkillOutcome[4]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT_OR_RACE, new int[2]
				{
					5,
					8
				}, 6f),
				new SO_CasterIgnoreEnemeyDefence(),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f),
				new SO_AlterMoveGemTime(2f, GemMoveTimeEvent.GemTimePriority.Level5000)
			});
		// Cases 1539 to 1543 share one template. The element id in the three conditions (1 here)
		// sets the one index of the seven-entry array that holds 1, and it is also passed as the
		// fourth argument of NewChangePuzzleElement_WithPriorityAS. Index 0 is always 0 and the
		// rest are -1. Worked example for 1541: id 3, array {0,-1,-1,1,-1,-1,-1}, fourth argument
		// 3.
		case 1539:
			// Each of the three slots builds its own SC_TeamOnlyHaveElement with the same
			// single-element list. SO_ActiveSkill wraps the puzzle-change skill with 12 in every
			// member of this family.
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveElement(new int[1]
				{
					1
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					1
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					1
				})
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 6f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumRaceGemEaten(null, new int[1]
				{
					5
				}, true, true, new float[2]
				{
					1f,
					1.5f
				}, 1f, 1f, 2f, false, 1, false), null, (FloatInterface)null, (GetPlayersObj)null),
				new SO_ActiveSkill(new NewChangePuzzleElement_WithPriorityAS(new int[7]
				{
					0,
					1,
					-1,
					-1,
					-1,
					-1,
					-1
				}, 3, 3, 1, gemVanshing: true, 0, changeAfterSelectElement_gemVanshing: false, null, 0), 12)
			});
		// Same template with element id 2: index 2 of the array is 1 and the fourth puzzle
		// argument is 2. The casts (FloatInterface)null and (GetPlayersObj)null fix which
		// SO_IncreaseAbility constructor overload C# resolves to. Replacing them with a bare null
		// could make the call ambiguous.
		case 1540:
			// FloatBaseOnNumRaceGemEaten takes race list {5}, two true flags, the pair 1f and
			// 1.5f, then 1f, 1f, 2f, false, 1, false. These values are the same across all five
			// members of the family.
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveElement(new int[1]
				{
					2
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					2
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					2
				})
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 6f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumRaceGemEaten(null, new int[1]
				{
					5
				}, true, true, new float[2]
				{
					1f,
					1.5f
				}, 1f, 1f, 2f, false, 1, false), null, (FloatInterface)null, (GetPlayersObj)null),
				new SO_ActiveSkill(new NewChangePuzzleElement_WithPriorityAS(new int[7]
				{
					0,
					-1,
					1,
					-1,
					-1,
					-1,
					-1
				}, 3, 3, 2, gemVanshing: true, 0, changeAfterSelectElement_gemVanshing: false, null, 0), 12)
			});
		// Same template with element id 3: index 3 of the array is 1 and the fourth puzzle
		// argument is 3.
		case 1541:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveElement(new int[1]
				{
					3
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					3
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					3
				})
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 6f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumRaceGemEaten(null, new int[1]
				{
					5
				}, true, true, new float[2]
				{
					1f,
					1.5f
				}, 1f, 1f, 2f, false, 1, false), null, (FloatInterface)null, (GetPlayersObj)null),
				new SO_ActiveSkill(new NewChangePuzzleElement_WithPriorityAS(new int[7]
				{
					0,
					-1,
					-1,
					1,
					-1,
					-1,
					-1
				}, 3, 3, 3, gemVanshing: true, 0, changeAfterSelectElement_gemVanshing: false, null, 0), 12)
			});
		// Same template with element id 4: index 4 of the array is 1 and the fourth puzzle
		// argument is 4.
		case 1542:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveElement(new int[1]
				{
					4
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					4
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					4
				})
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 6f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumRaceGemEaten(null, new int[1]
				{
					5
				}, true, true, new float[2]
				{
					1f,
					1.5f
				}, 1f, 1f, 2f, false, 1, false), null, (FloatInterface)null, (GetPlayersObj)null),
				new SO_ActiveSkill(new NewChangePuzzleElement_WithPriorityAS(new int[7]
				{
					0,
					-1,
					-1,
					-1,
					1,
					-1,
					-1
				}, 3, 3, 4, gemVanshing: true, 0, changeAfterSelectElement_gemVanshing: false, null, 0), 12)
			});
		// Same template with element id 5: index 5 of the array is 1 and the fourth puzzle
		// argument is 5. Index 6 stays -1 throughout the family.
		case 1543:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveElement(new int[1]
				{
					5
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					5
				}),
				new SC_TeamOnlyHaveElement(new int[1]
				{
					5
				})
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 6f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumRaceGemEaten(null, new int[1]
				{
					5
				}, true, true, new float[2]
				{
					1f,
					1.5f
				}, 1f, 1f, 2f, false, 1, false), null, (FloatInterface)null, (GetPlayersObj)null),
				new SO_ActiveSkill(new NewChangePuzzleElement_WithPriorityAS(new int[7]
				{
					0,
					-1,
					-1,
					-1,
					-1,
					1,
					-1
				}, 3, 3, 5, gemVanshing: true, 0, changeAfterSelectElement_gemVanshing: false, null, 0), 12)
			});
		// The first two slots use the plain filter {10,1} with all four flags false. The third
		// slot combines that filter with SC_ActualErasedElement for element 1. The fourth combines
		// it with SC_AllMechSyncPercentAboveValue at 100 over the whole team, and it is the only
		// slot here that sets both turnOffSkillBoost flags.
		case 1544:
			// Outcomes sit in the same order as those slots: a 4.5f team boost,
			// SO_PlayerDamageTakenRate(0.6f), a mech-sync increase of 5 and 1 limited to once per
			// combo, and a further 1.5f.
			return new GenericPS(new SkillCondition[4]
			{
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					10,
					1
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					10,
					1
				}, false, false, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_ActualErasedElement(new int[1]
					{
						1
					}),
					new SC_TeamOnlyHaveRaceElement(new int[2]
					{
						10,
						1
					}, false, false, false, false)
				}),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_AllMechSyncPercentAboveValue(PlayerMonsterGetType.WHOLE_TEAM, (int[])null, 100),
					new SC_TeamOnlyHaveRaceElement(new int[2]
					{
						10,
						1
					}, false, false, false, false)
				}, turnOffSkillBoostRace: true, turnOffSkillBoostPositionOnly: true)
			}, new SkillOutcome[4]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 4.5f),
				new SO_PlayerDamageTakenRate(0.6f),
				new SO_IncreaseMechSyncValueDuringCombo(5, 1, increaseOnlyOncePerCombo: true, increaseSkillBoost: true),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f)
			});
		// Cases 1545 and 1546 use race filter {10} with the flags false, true, false, false, the
		// same flag set used inside 1535.
		case 1545:
			// SO_Element1AlsoActAsElement2 maps source {6} onto targets {1..5} at 0.5f.
			// FloatBaseOnNoOfElementEaten gets a four-entry table of 1f, 1f, 1f, 3f, and its named
			// flags count one- and two-element gems and ignore hearts.
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					10
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					10
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					10
				}, false, true, false, false)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 2f, 2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_Element1AlsoActAsElement2(new int[1]
				{
					6
				}, new int[5]
				{
					1,
					2,
					3,
					4,
					5
				}, 0.5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNoOfElementEaten(new float[4]
				{
					1f,
					1f,
					1f,
					3f
				}, calculate1Element: true, calculate2Element: true, ignoreHeart: true))
			});
		// All four slots carry identical but separately built conditions.
		// SO_SacrificeBaseValueToOther takes SELF as its source and
		// WHOLE_TEAM_EXCEPT_LEADER_OR_HELPER_IS_IDS as its target, with ids 2014 and 2015, and the
		// amounts 2f and 0f.
		case 1546:
			// SO_ReduceCD carries its own one-entry condition array, SC_EraseColumn with 4,
			// shareCount and selfColumnOnly. That array is nested inside the outcome and is
			// separate from the outer condition slot at the same position.
			return new GenericPS(new SkillCondition[4]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					10
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					10
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					10
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					10
				}, false, true, false, false)
			}, new SkillOutcome[4]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f),
				new SO_SacrificeBaseValueToOther(2f, 0f, PlayerMonsterGetType.SELF, null, PlayerMonsterGetType.WHOLE_TEAM_EXCEPT_LEADER_OR_HELPER_IS_IDS, new int[2]
				{
					2014,
					2015
				}),
				new SO_ReduceCD(1, PlayerMonsterGetType.LEFT_AND_RIGHT, null, erasedGemNeglectWhenCal: true, new SkillCondition[1]
				{
					new SC_EraseColumn(null, null, 4, shareCount: true, selfColumnOnly: true)
				}),
				new SO_AlterMoveGemTime(1f, GemMoveTimeEvent.GemTimePriority.Level5000)
			});
		// Two independent passive skills are grouped together. The second GenericPS uses the
		// single-condition, single-outcome constructor with Type.Default and
		// GroupId.ElementGemExtraPercent, and new bool[1] passes one false entry.
		case 1547:
			// The first part needs SC_NumOfElement(null, 3). The second repeats that count and
			// adds SC_HP with 0.3f inside an SC_Multi, then gives element 6 a 2f extra percent.
			return new MultiPassiveSkill(new PassiveSkill2[2]
			{
				new GenericPS(new SkillCondition[1]
				{
					new SC_NumOfElement(null, 3)
				}, new SkillOutcome[1]
				{
					new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3f, 3f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
				}),
				new GenericPS(new SC_Multi(new SkillCondition[2]
				{
					new SC_NumOfElement(null, 3),
					new SC_HP(0.3f, false, true, false)
				}, turnOffSkillBoostRace: true), new SO_ElmentGemExtraPercent(new int[1]
				{
					6
				}, 2f), PassiveSkill2.Type.Default, PassiveSkill2.GroupId.ElementGemExtraPercent, new bool[1])
			});
		// The first outcome equals the first part of 1547. The second slot wraps
		// NewChangePuzzleElement_WithPriorityAS with {0,1,1,1,1,1,2}, 2, 2, 6, and wraps it with
		// 18 rather than the 12 used by 1539 to 1543.
		case 1548:
			return new GenericPS(new SkillCondition[2]
			{
				new SC_NumOfElement(null, 3),
				new SC_NumOfElement(null, 3)
			}, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3f, 3f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_ActiveSkill(new NewChangePuzzleElement_WithPriorityAS(new int[7]
				{
					0,
					1,
					1,
					1,
					1,
					1,
					2
				}, 2, 2, 6), 18)
			});
		// This matches the first part of 1547 except that the first two multipliers are 3.5f
		// instead of 3f.
		case 1549:
			return new GenericPS(new SkillCondition[1]
			{
				new SC_NumOfElement(null, 3)
			}, new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3.5f, 3.5f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Both condition slots are null. SO_IgnoreElementCalcuation takes no arguments.
		case 1550:
			return new GenericPS(new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f),
				new SO_IgnoreElementCalcuation()
			});
		// The second slot repeats the first slot's race filter {5} and adds SC_NumOfElement(null,
		// 5), a count of 5 where cases 1547 to 1549 use 3.
		case 1551:
			// This filter starts with true, true. The other SC_TeamOnlyHaveRaceElement calls in
			// this method start with false, except the one inside RecoverToAttack in 1580.
			return new GenericPS(new SkillCondition[2]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					5
				}, true, true, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						5
					}, true, true, false, false),
					new SC_NumOfElement(null, 5)
				})
			}, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 2f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Cases 1552 to 1556 differ only in the first argument of SO_Element1AlsoActAsElement2,
		// which runs 1 to 5 with target 6 at 0.25f. This overload takes plain ints, whereas 1545
		// passes arrays.
		case 1552:
			return new GenericPS(new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 3.5f),
				new SO_Element1AlsoActAsElement2(1, 6, 0.25f)
			});
		// Same template, source element 2.
		case 1553:
			return new GenericPS(new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 3.5f),
				new SO_Element1AlsoActAsElement2(2, 6, 0.25f)
			});
		// Same template, source element 3.
		case 1554:
			return new GenericPS(new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 3.5f),
				new SO_Element1AlsoActAsElement2(3, 6, 0.25f)
			});
		// Same template, source element 4.
		case 1555:
			return new GenericPS(new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 3.5f),
				new SO_Element1AlsoActAsElement2(4, 6, 0.25f)
			});
		// Same template, source element 5. The race-1 boost of 3.5f is shared by all five.
		case 1556:
			return new GenericPS(new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 3.5f),
				new SO_Element1AlsoActAsElement2(5, 6, 0.25f)
			});
		// This case uses SC_TeamHaveRaceElement instead of the TeamOnlyHave variants, with race
		// {10}, elements 1 to 5 and 3. The second slot combines the same check with full mech sync
		// at 100 and turns off both skill-boost flags.
		case 1557:
			return new GenericPS(new SkillCondition[2]
			{
				new SC_TeamHaveRaceElement(new int[1]
				{
					10
				}, new int[5]
				{
					1,
					2,
					3,
					4,
					5
				}, 3),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamHaveRaceElement(new int[1]
					{
						10
					}, new int[5]
					{
						1,
						2,
						3,
						4,
						5
					}, 3),
					new SC_AllMechSyncPercentAboveValue(PlayerMonsterGetType.WHOLE_TEAM, (int[])null, 100)
				}, turnOffSkillBoostRace: true, turnOffSkillBoostPositionOnly: true)
			}, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3.5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					10
				}, 1.5f)
			});
		// Cases 1558 to 1562 use the outcome-only constructor, with no condition argument. The
		// BASE_ON_ELEMENT id runs 1 to 5, while the race-1 boost of 1.5f stays fixed.
		case 1558:
			return new GenericPS(new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					1
				}, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 1.5f)
			});
		// Same template, element 2.
		case 1559:
			return new GenericPS(new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					2
				}, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 1.5f)
			});
		// Same template, element 3.
		case 1560:
			return new GenericPS(new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					3
				}, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 1.5f)
			});
		// Same template, element 4.
		case 1561:
			return new GenericPS(new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					4
				}, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 1.5f)
			});
		// Same template, element 5.
		case 1562:
			return new GenericPS(new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					5
				}, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 1.5f)
			});
		// The first slot is null. The second combines two SC_NumRaceGemAte checks that differ only
		// in race, 3 and 8, matching the race pair {3,8} used by both outcomes and by the extra
		// attack's GetPlayersObj. Both skill-boost flags are passed explicitly as false.
		case 1563:
			return new GenericPS(new SkillCondition[2]
			{
				null,
				new SC_Multi(new SkillCondition[2]
				{
					new SC_NumRaceGemAte(1, calculate2Element: true, excludeHeart: true, 3),
					new SC_NumRaceGemAte(1, calculate2Element: true, excludeHeart: true, 8)
				}, turnOffSkillBoostRace: false, turnOffSkillBoostPositionOnly: false)
			}, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2]
				{
					3,
					8
				}, 4.5f),
				new SO_ExtraAttackV2(-1, -1, onlyCountNormalAttackTargetImmume: true, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, new int[2]
				{
					3,
					8
				}), checkIsDead: true)
			});
		// This combines three parts: MustDropGemV4 over elements 1 to 6 with 6 and the level
		// settings shown, MustDropLv2GemV2 with 3 and 6, and a GenericPS whose one condition slot
		// is null.
		case 1564:
			// The FloatBaseOnNumCombo table has nine entries: eight of 1f, then 1.5f in the last
			// position.
			return new MultiPassiveSkill(new PassiveSkill2[3]
			{
				new MustDropGemV4(new int[6]
				{
					1,
					2,
					3,
					4,
					5,
					6
				}, 6, dropGemAtEmptySlotFirst: true, calculateBoth: false, dropLevelAddFixValue: 1, plusOrMinus: 1, maxLevel: -1),
				new MustDropLv2GemV2(3, 6, dropGemAtEmptySlotFirst: true),
				new GenericPS(new SkillCondition[1], new SkillOutcome[1]
				{
					new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumCombo(allowNormalAttack: true, calculateOnlyIfCurrentRoundFull: true, new float[9]
					{
						1f,
						1f,
						1f,
						1f,
						1f,
						1f,
						1f,
						1f,
						1.5f
					}))
				})
			});
		// This is a single slot combining SC_NumOfElement(null, 3) with a 4f boost to race 1.
		case 1565:
			return new GenericPS(new SkillCondition[1]
			{
				new SC_NumOfElement(null, 3)
			}, new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 4f)
			});
		// A GenericPS with a null condition and a 2f boost to race 10 is paired with
		// CanSurviveWhenHPOver at 0.7f, with allowSkillBoost off and MONSTER_ELEMENT as the
		// reflect type.
		case 1566:
			return new MultiPassiveSkill(new PassiveSkill2[2]
			{
				new GenericPS(new SkillCondition[1], new SkillOutcome[1]
				{
					new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
					{
						10
					}, 2f)
				}),
				new CanSurviveWhenHPOver(0.7f, allowSkillBoost: false, CanSurviveWhenHPOver.reflectElementType.MONSTER_ELEMENT)
			});
		// This has six slots, and the first three are null. Slots 3 to 5 each build their own copy
		// of one three-part SC_Multi over SC_AteGemElemnt for elements 1, 2 and 3. They line up
		// with three SO_ExtraAttackV2 outcomes that differ only in the second argument (1, 2, 3)
		// and share SELF and 0.5f. The BASE_ON_ELEMENT_OR_RACE outcome receives {1,1}.
		case 1567:
			// SO_Element1AlsoActAsElement2 here maps sources {2,3} onto target {6} at 0.5f, the
			// reverse direction of 1545.
			return new GenericPS(new SkillCondition[6]
			{
				null,
				null,
				null,
				new SC_Multi(new SkillCondition[3]
				{
					new SC_AteGemElemnt(1, 1),
					new SC_AteGemElemnt(1, 2),
					new SC_AteGemElemnt(1, 3)
				}, turnOffSkillBoostRace: true),
				new SC_Multi(new SkillCondition[3]
				{
					new SC_AteGemElemnt(1, 1),
					new SC_AteGemElemnt(1, 2),
					new SC_AteGemElemnt(1, 3)
				}, turnOffSkillBoostRace: true),
				new SC_Multi(new SkillCondition[3]
				{
					new SC_AteGemElemnt(1, 1),
					new SC_AteGemElemnt(1, 2),
					new SC_AteGemElemnt(1, 3)
				}, turnOffSkillBoostRace: true)
			}, new SkillOutcome[6]
			{
				new SO_AlterMoveGemTime(1f, GemMoveTimeEvent.GemTimePriority.Level5000),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT_OR_RACE, new int[2]
				{
					1,
					1
				}, 6f),
				new SO_Element1AlsoActAsElement2(new int[2]
				{
					2,
					3
				}, new int[1]
				{
					6
				}, 0.5f),
				new SO_ExtraAttackV2(-1, 1, onlyCountNormalAttackTargetImmume: true, new GetPlayersObj(PlayerMonsterGetType.SELF), checkIsDead: true, null, 0.5f),
				new SO_ExtraAttackV2(-1, 2, onlyCountNormalAttackTargetImmume: true, new GetPlayersObj(PlayerMonsterGetType.SELF), checkIsDead: true, null, 0.5f),
				new SO_ExtraAttackV2(-1, 3, onlyCountNormalAttackTargetImmume: true, new GetPlayersObj(PlayerMonsterGetType.SELF), checkIsDead: true, null, 0.5f)
			});
		// Cases 1568, 1569, 1571 and 1572 filter on {8,3}, while 1570 and 1573 filter on {8}
		// alone. Here every element 1 to 5 maps onto 1 to 5 at 0.25f. SO_AddBlood starts at 0f, is
		// not a percentage, and takes its amount from FloatBaseOnBaseValue of monster id 2054,
		// with 3.
		case 1568:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 6f, 1f, 2f),
				new SO_Element1AlsoActAsElement2(new int[5]
				{
					1,
					2,
					3,
					4,
					5
				}, new int[5]
				{
					1,
					2,
					3,
					4,
					5
				}, 0.25f),
				new SO_AddBlood(0f, isPercentageNumber: false, new FloatBaseOnBaseValue(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[1]
				{
					2054
				}), 3)
			});
		// Three identical, separately built filters line up with a 6f team boost, a race-8 boost
		// of 1f, 1f, 1.5f, and a 1.5f gem move time at Level5000.
		case 1569:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 6f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					8
				}, 1f, 1f, 1.5f),
				new SO_AlterMoveGemTime(1.5f, GemMoveTimeEvent.GemTimePriority.Level5000)
			});
		// The third slot combines the {8} filter with SC_NumRaceGemAte for race 8 and sets
		// turnOffSkillBoostRace. Its outcome is a flat 2f team boost, after a 1.25f boost to
		// monsters matching element 4 and race 8.
		case 1570:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						8
					}, false, false, false, false),
					new SC_NumRaceGemAte(1, calculate2Element: true, excludeHeart: true, 8)
				}, turnOffSkillBoostRace: true)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					8
				}, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT_AND_RACE, new int[2]
				{
					4,
					8
				}, 1.25f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f)
			});
		// This repeats the condition layout of 1570 with filter {8,3}. SO_IncreaseAbilityV2 uses
		// FloatBaseOnNumElementTypeEaten over elements {2,4,5,6}, with a three-entry table of 1f,
		// 1f, 1.5f.
		case 1571:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[2]
					{
						8,
						3
					}, false, false, false, false),
					new SC_NumRaceGemAte(1, calculate2Element: true, excludeHeart: true, 8)
				}, turnOffSkillBoostRace: true)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f, 1.5f, 1.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbilityV2(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementTypeEaten(new int[4]
				{
					2,
					4,
					5,
					6
				}, true, true, 1f, 1f, new float[3]
				{
					1f,
					1f,
					1.5f
				}, false)),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					8
				}, 1.5f)
			});
		// FloatBaseOnGemAtePosition pairs the four positions {0,5,24,29} with the four bools
		// {false,false,true,true}. Its five-entry table is 1f, 1.25f, 2.5f, 3.75f, 5f, rising by
		// 1.25 after the second entry, followed by 1f, 1f, 2f.
		case 1572:
			return new GenericPS(new SkillCondition[2]
			{
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[2]
				{
					8,
					3
				}, false, false, false, false)
			}, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f, 1.5f, 1.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnGemAtePosition(new int[4]
				{
					0,
					5,
					24,
					29
				}, true, false, true, true, new float[5]
				{
					1f,
					1.25f,
					2.5f,
					3.75f,
					5f
				}, 1f, 1f, 2f, true, new bool[4]
				{
					false,
					false,
					true,
					true
				}), null, (FloatInterface)null, (GetPlayersObj)null)
			});
		// The first three slots repeat 1570's conditions and outcomes exactly. The four slots
		// after them each carry their own plain {8} filter. SO_ChangeGemDuringMoveGem uses 5, 8,
		// 99999 and the finger-down element type that excludes hearts. The _V2 element mapping
		// passes an empty source array, new int[0], with targets 1 to 6, 1f and 3.
		case 1573:
			// There are two separate SO_PlayerDamageTakenRate outcomes. The first is 0.55f. The
			// second is 0.18181819f, with a long argument list ending in 5.
			return new GenericPS(new SkillCondition[7]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						8
					}, false, false, false, false),
					new SC_NumRaceGemAte(1, calculate2Element: true, excludeHeart: true, 8)
				}, turnOffSkillBoostRace: true),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					8
				}, false, false, false, false)
			}, new SkillOutcome[7]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					8
				}, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT_AND_RACE, new int[2]
				{
					4,
					8
				}, 1.25f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f),
				new SO_ChangeGemDuringMoveGem(new int[6]
				{
					1,
					2,
					3,
					4,
					5,
					6
				}, -1, onlyIfUnequalElementDropOut: true, 5, 8, 99999, false, false, ElementGetType.Type.FINGER_DOWN_GEM_ELEMENT_WITHOUT_HEART),
				new SO_Element1AlsoActAsElement2_V2(new int[0], new int[6]
				{
					1,
					2,
					3,
					4,
					5,
					6
				}, 1f, 3),
				new SO_PlayerDamageTakenRate(0.55f, isPlayerOriginalBp: false),
				new SO_PlayerDamageTakenRate(0.18181819f, isPlayerOriginalBp: false, null, 0f, 0, endRoundNotActive: false, 0f, 0f, 5)
			});
		// The seven-entry table rises by 0.3 per step, from 1f to 2.8f. The same table is built
		// twice as separate FloatBaseOnPlayerMonsterCount objects, each with its own GetPlayersObj
		// for element 2, so both must be edited together. useSeperateAdditionSkillBoostValue is
		// false.
		case 1574:
			return new GenericPS(new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3.2f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					2
				}, new FloatBaseOnPlayerMonsterCount(new float[7]
				{
					1f,
					1.3f,
					1.6f,
					1.9f,
					2.2f,
					2.5f,
					2.8f
				}, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					2
				})), new FloatBaseOnPlayerMonsterCount(new float[7]
				{
					1f,
					1.3f,
					1.6f,
					1.9f,
					2.2f,
					2.5f,
					2.8f
				}, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					2
				})), (FloatInterface)null, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, useSeperateAdditionSkillBoostValue: false, 2)
			});
		// Cases 1575 to 1579 differ only in the element id, 1 to 5, and apply 2.5f to all three
		// multipliers behind one null condition.
		case 1575:
			return new GenericPS(new SkillCondition[1], new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					1
				}, 2.5f, 2.5f, 2.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Same template, element 2.
		case 1576:
			return new GenericPS(new SkillCondition[1], new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					2
				}, 2.5f, 2.5f, 2.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Same template, element 3.
		case 1577:
			return new GenericPS(new SkillCondition[1], new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					3
				}, 2.5f, 2.5f, 2.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Same template, element 4.
		case 1578:
			return new GenericPS(new SkillCondition[1], new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					4
				}, 2.5f, 2.5f, 2.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Same template, element 5. The long argument form ends in 2, like every long-form
		// SO_IncreaseAbility in this method except the third outcome of 1588 and 1589, which ends
		// in 3.
		case 1579:
			return new GenericPS(new SkillCondition[1], new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					5
				}, 2.5f, 2.5f, 2.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// The first part combines element {1} with race {3} in an SC_Multi. RecoverToAttack
		// applies 2f to the whole team with normalAttackOnly off. It takes its own two-entry
		// condition array, in which the race filter flags begin true, true rather than false,
		// true.
		case 1580:
			return new MultiPassiveSkill(new PassiveSkill2[2]
			{
				new GenericPS(new SkillCondition[1]
				{
					new SC_Multi(new SkillCondition[2]
					{
						new SC_TeamOnlyHaveElement(new int[1]
						{
							1
						}),
						new SC_TeamOnlyHaveRaceElement(new int[1]
						{
							3
						}, false, true, false, false)
					})
				}, new SkillOutcome[1]
				{
					new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f, 1.5f, 1.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
				}),
				new RecoverToAttack(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, normalAttackOnly: false, new SkillCondition[2]
				{
					new SC_TeamOnlyHaveElement(new int[1]
					{
						1
					}),
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						3
					}, true, true, false, false)
				})
			});
		// Only the third slot is set. SC_NumGemAte receives int.MaxValue both as its first
		// argument and as max2elementGemMultipleNum, with element 3 and a count of unsealed gems
		// only. The expression 1f / 0.7f is a constant, about 1.4286.
		case 1581:
			return new GenericPS(new SkillCondition[3]
			{
				null,
				null,
				new SC_NumGemAte(int.MaxValue, calculate1Element: false, calculate2Element: false, 3, onlyCountUnsealGem: true, 0, calculate3Element: false, calculate45Element: false, countOnlyElI_ConsiderEqual_MidGemAsMidHeart: false, max2elementGemMultipleNum: int.MaxValue)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					3
				}, 3.5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT_AND_RACE, new int[2]
				{
					3,
					8
				}, 1f / 0.7f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					3
				}, 1.5f)
			});
		// AddExtraAttack_Na gets 5f, 5 and 3. The single-outcome GenericPS boosts element 5 by 6f,
		// 1.3f, 1.3f.
		case 1582:
			return new MultiPassiveSkill(new PassiveSkill2[2]
			{
				new GenericPS(new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					5
				}, 6f, 1.3f, 1.3f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)),
				new AddExtraAttack_Na(5f, 5, 3)
			});
		// The first two parts are identical to 1582. The added third part is
		// EraseGemAfterDropGemStopPS with NONE, null and 6.
		case 1583:
			return new MultiPassiveSkill(new PassiveSkill2[3]
			{
				new GenericPS(new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
				{
					5
				}, 6f, 1.3f, 1.3f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)),
				new AddExtraAttack_Na(5f, 5, 3),
				new EraseGemAfterDropGemStopPS(PlayerMonsterGetType.NONE, null, 6)
			});
		// Cases 1584 to 1592 each rebuild one 26-id list: 2101 to 2115, then 2117 to 2127, with
		// 2116 absent. The copies are separate arrays, so a change in membership must be repeated
		// in every case that uses it.
		case 1584:
			// The FloatBaseOnMaxNumGemAtePerCombo table has 13 entries: three of 1f, then 5.5f
			// rising by 0.5 to 10f.
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnMaxNumGemAtePerCombo(new float[13]
				{
					1f,
					1f,
					1f,
					5.5f,
					6f,
					6.5f,
					7f,
					7.5f,
					8f,
					8.5f,
					9f,
					9.5f,
					10f
				})),
				new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[26]
				{
					2101,
					2102,
					2103,
					2104,
					2105,
					2106,
					2107,
					2108,
					2109,
					2110,
					2111,
					2112,
					2113,
					2114,
					2115,
					2117,
					2118,
					2119,
					2120,
					2121,
					2122,
					2123,
					2124,
					2125,
					2126,
					2127
				}, 1.2f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_AlterMoveGemTime(2f, GemMoveTimeEvent.GemTimePriority.Level1000)
			});
		// This matches 1584 entry for entry.
		case 1585:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnMaxNumGemAtePerCombo(new float[13]
				{
					1f,
					1f,
					1f,
					5.5f,
					6f,
					6.5f,
					7f,
					7.5f,
					8f,
					8.5f,
					9f,
					9.5f,
					10f
				})),
				new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[26]
				{
					2101,
					2102,
					2103,
					2104,
					2105,
					2106,
					2107,
					2108,
					2109,
					2110,
					2111,
					2112,
					2113,
					2114,
					2115,
					2117,
					2118,
					2119,
					2120,
					2121,
					2122,
					2123,
					2124,
					2125,
					2126,
					2127
				}, 1.2f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_AlterMoveGemTime(2f, GemMoveTimeEvent.GemTimePriority.Level1000)
			});
		// The FloatBaseOnNumCombo table has seven entries: three of 1f, then 4f, 4.5f, 5f, 5.5f.
		// Element 6 also acts as element 1 at 0.5f.
		case 1586:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumCombo(true, true, new float[7]
				{
					1f,
					1f,
					1f,
					4f,
					4.5f,
					5f,
					5.5f
				}, 1f, 1f, true, true, 0f, false)),
				new SO_Element1AlsoActAsElement2(6, 1, 0.5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[26]
				{
					2101,
					2102,
					2103,
					2104,
					2105,
					2106,
					2107,
					2108,
					2109,
					2110,
					2111,
					2112,
					2113,
					2114,
					2115,
					2117,
					2118,
					2119,
					2120,
					2121,
					2122,
					2123,
					2124,
					2125,
					2126,
					2127
				}, 1.2f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// This differs from 1586 only in extending the combo table with 6f and 6.5f, to nine
		// entries.
		case 1587:
			return new GenericPS(new SkillCondition[3]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false)
			}, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumCombo(true, true, new float[9]
				{
					1f,
					1f,
					1f,
					4f,
					4.5f,
					5f,
					5.5f,
					6f,
					6.5f
				}, 1f, 1f, true, true, 0f, false)),
				new SO_Element1AlsoActAsElement2(6, 1, 0.5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[26]
				{
					2101,
					2102,
					2103,
					2104,
					2105,
					2106,
					2107,
					2108,
					2109,
					2110,
					2111,
					2112,
					2113,
					2114,
					2115,
					2117,
					2118,
					2119,
					2120,
					2121,
					2122,
					2123,
					2124,
					2125,
					2126,
					2127
				}, 1.2f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Slots 2 and 3 add SC_FingerDownPos for positions 24 and 29, each with its own effect
		// resource path. The third outcome ends in 3 rather than 2. SO_ChangeGemDuringMoveGem
		// covers elements 1 to 6 with 3 and 3.
		case 1588:
			return new GenericPS(new SkillCondition[4]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						1
					}, false, true, false, false),
					new SC_FingerDownPos(new int[1]
					{
						24
					}, "CornerStartMoveGemEffect/Corner_Base_White_PS")
				}),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						1
					}, false, true, false, false),
					new SC_FingerDownPos(new int[1]
					{
						29
					}, "CornerStartMoveGemEffect/Corner_Base_Green_PS")
				})
			}, new SkillOutcome[4]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[26]
				{
					2101,
					2102,
					2103,
					2104,
					2105,
					2106,
					2107,
					2108,
					2109,
					2110,
					2111,
					2112,
					2113,
					2114,
					2115,
					2117,
					2118,
					2119,
					2120,
					2121,
					2122,
					2123,
					2124,
					2125,
					2126,
					2127
				}, 1.2f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f, 1.5f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 3),
				new SO_ChangeGemDuringMoveGem(new int[6]
				{
					1,
					2,
					3,
					4,
					5,
					6
				}, 3, onlyIfUnequalElementDropOut: true, 3)
			});
		// This matches 1588 except that the third outcome uses 1.8f instead of 1.5f and
		// SO_ChangeGemDuringMoveGem gets an extra trailing 1.
		case 1589:
			return new GenericPS(new SkillCondition[4]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						1
					}, false, true, false, false),
					new SC_FingerDownPos(new int[1]
					{
						24
					}, "CornerStartMoveGemEffect/Corner_Base_White_PS")
				}),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						1
					}, false, true, false, false),
					new SC_FingerDownPos(new int[1]
					{
						29
					}, "CornerStartMoveGemEffect/Corner_Base_Green_PS")
				})
			}, new SkillOutcome[4]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[26]
				{
					2101,
					2102,
					2103,
					2104,
					2105,
					2106,
					2107,
					2108,
					2109,
					2110,
					2111,
					2112,
					2113,
					2114,
					2115,
					2117,
					2118,
					2119,
					2120,
					2121,
					2122,
					2123,
					2124,
					2125,
					2126,
					2127
				}, 1.2f, 1.2f, 1.2f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.8f, 1.8f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 3),
				new SO_ChangeGemDuringMoveGem(new int[6]
				{
					1,
					2,
					3,
					4,
					5,
					6
				}, 3, onlyIfUnequalElementDropOut: true, 3, 1)
			});
		// The second slot combines the race-1 filter with SC_TeamHasMonsterId over the 26-id list
		// with 3, excluding the helper and counting without race.
		case 1590:
			return new GenericPS(new SkillCondition[2]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						1
					}, false, true, false, false),
					new SC_TeamHasMonsterId(new int[26]
					{
						2101,
						2102,
						2103,
						2104,
						2105,
						2106,
						2107,
						2108,
						2109,
						2110,
						2111,
						2112,
						2113,
						2114,
						2115,
						2117,
						2118,
						2119,
						2120,
						2121,
						2122,
						2123,
						2124,
						2125,
						2126,
						2127
					}, 3, includeInHelper: false, calculateWithoutRace: true)
				}, turnOffSkillBoostRace: true)
			}, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 4f),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f, 1.5f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// The conditions match 1590. The second outcome maps element 6 onto elements 1 to 5 at
		// 0.5f.
		case 1591:
			return new GenericPS(new SkillCondition[2]
			{
				new SC_TeamOnlyHaveRaceElement(new int[1]
				{
					1
				}, false, true, false, false),
				new SC_Multi(new SkillCondition[2]
				{
					new SC_TeamOnlyHaveRaceElement(new int[1]
					{
						1
					}, false, true, false, false),
					new SC_TeamHasMonsterId(new int[26]
					{
						2101,
						2102,
						2103,
						2104,
						2105,
						2106,
						2107,
						2108,
						2109,
						2110,
						2111,
						2112,
						2113,
						2114,
						2115,
						2117,
						2118,
						2119,
						2120,
						2121,
						2122,
						2123,
						2124,
						2125,
						2126,
						2127
					}, 3, includeInHelper: false, calculateWithoutRace: true)
				}, turnOffSkillBoostRace: true)
			}, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f),
				new SO_Element1AlsoActAsElement2(new int[1]
				{
					6
				}, new int[5]
				{
					1,
					2,
					3,
					4,
					5
				}, 0.5f)
			});
		// A single null condition lines up with a 2.5f boost, on all three multipliers, to
		// monsters in the 26-id list.
		case 1592:
			return new GenericPS(new SkillCondition[1], new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_IDS, new int[26]
				{
					2101,
					2102,
					2103,
					2104,
					2105,
					2106,
					2107,
					2108,
					2109,
					2110,
					2111,
					2112,
					2113,
					2114,
					2115,
					2117,
					2118,
					2119,
					2120,
					2121,
					2122,
					2123,
					2124,
					2125,
					2126,
					2127
				}, 2.5f, 2.5f, 2.5f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2)
			});
		// Cases 1593, 1595 and 1597 share a seven-slot template. The race id (1, 3, 8) appears in
		// both boosts and as the sixth argument of each SO_EndRoundChangeGemElement. The five
		// SC_AteGemElemnt slots check elements 1 to 5 and line up with end-round outcomes carrying
		// the same element. Example for 1597: the slot checking element 4 sits beside an outcome
		// with {4}, {1}, 4 and 8.
		case 1593:
			// The fever check sits at index 1, paired with the 1.5f race boost. The first slot is
			// null.
			return new GenericPS(new SkillCondition[7]
			{
				null,
				new SC_IsFeverFullyCharged(noWarning: false),
				new SC_AteGemElemnt(1, 1, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 2, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 3, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 4, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 5, true, true, false, true, false, false, null, false)
			}, new SkillOutcome[7]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 4.5f, 4.5f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					1
				}, 1.5f),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					1
				}, new int[1]
				{
					1
				}, 1, new SC_GetIntCondition(2), false, 1, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					2
				}, new int[1]
				{
					1
				}, 2, new SC_GetIntCondition(2), false, 1, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					3
				}, new int[1]
				{
					1
				}, 3, new SC_GetIntCondition(2), false, 1, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					4
				}, new int[1]
				{
					1
				}, 4, new SC_GetIntCondition(2), false, 1, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					5
				}, new int[1]
				{
					1
				}, 5, new SC_GetIntCondition(2), false, 1, true, -1)
			});
		// Cases 1594 and 1596 use eight slots. An extra SO_AmendPMIBaseValue (0f, 500f) for the
		// race group sits at index 1, so there are two leading nulls and the fever check moves to
		// index 2. The race id is 2 here and 4 in 1596.
		case 1594:
			return new GenericPS(new SkillCondition[8]
			{
				null,
				null,
				new SC_IsFeverFullyCharged(noWarning: false),
				new SC_AteGemElemnt(1, 1, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 2, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 3, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 4, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 5, true, true, false, true, false, false, null, false)
			}, new SkillOutcome[8]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					2
				}, 4.5f),
				new SO_AmendPMIBaseValue(new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					2
				}), 0f, 500f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					2
				}, 1.5f),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					1
				}, new int[1]
				{
					1
				}, 1, new SC_GetIntCondition(2), false, 2, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					2
				}, new int[1]
				{
					1
				}, 2, new SC_GetIntCondition(2), false, 2, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					3
				}, new int[1]
				{
					1
				}, 3, new SC_GetIntCondition(2), false, 2, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					4
				}, new int[1]
				{
					1
				}, 4, new SC_GetIntCondition(2), false, 2, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					5
				}, new int[1]
				{
					1
				}, 5, new SC_GetIntCondition(2), false, 2, true, -1)
			});
		// This is the seven-slot template with race id 3.
		case 1595:
			return new GenericPS(new SkillCondition[7]
			{
				null,
				new SC_IsFeverFullyCharged(noWarning: false),
				new SC_AteGemElemnt(1, 1, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 2, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 3, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 4, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 5, true, true, false, true, false, false, null, false)
			}, new SkillOutcome[7]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					3
				}, 4.5f, 4.5f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					3
				}, 1.5f),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					1
				}, new int[1]
				{
					1
				}, 1, new SC_GetIntCondition(2), false, 3, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					2
				}, new int[1]
				{
					1
				}, 2, new SC_GetIntCondition(2), false, 3, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					3
				}, new int[1]
				{
					1
				}, 3, new SC_GetIntCondition(2), false, 3, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					4
				}, new int[1]
				{
					1
				}, 4, new SC_GetIntCondition(2), false, 3, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					5
				}, new int[1]
				{
					1
				}, 5, new SC_GetIntCondition(2), false, 3, true, -1)
			});
		// This is the eight-slot template with race id 4, and its first boost is 5f instead of
		// 4.5f.
		case 1596:
			return new GenericPS(new SkillCondition[8]
			{
				null,
				null,
				new SC_IsFeverFullyCharged(noWarning: false),
				new SC_AteGemElemnt(1, 1, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 2, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 3, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 4, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 5, true, true, false, true, false, false, null, false)
			}, new SkillOutcome[8]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					4
				}, 5f),
				new SO_AmendPMIBaseValue(new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					4
				}), 0f, 500f),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					4
				}, 1.5f),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					1
				}, new int[1]
				{
					1
				}, 1, new SC_GetIntCondition(2), false, 4, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					2
				}, new int[1]
				{
					1
				}, 2, new SC_GetIntCondition(2), false, 4, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					3
				}, new int[1]
				{
					1
				}, 3, new SC_GetIntCondition(2), false, 4, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					4
				}, new int[1]
				{
					1
				}, 4, new SC_GetIntCondition(2), false, 4, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					5
				}, new int[1]
				{
					1
				}, 5, new SC_GetIntCondition(2), false, 4, true, -1)
			});
		// This is the seven-slot template with race id 8.
		case 1597:
			return new GenericPS(new SkillCondition[7]
			{
				null,
				new SC_IsFeverFullyCharged(noWarning: false),
				new SC_AteGemElemnt(1, 1, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 2, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 3, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 4, true, true, false, true, false, false, null, false),
				new SC_AteGemElemnt(1, 5, true, true, false, true, false, false, null, false)
			}, new SkillOutcome[7]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					8
				}, 4.5f, 4.5f, 1f, null, -1, 0, endRoundNotActive: false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, superTapBlowUpOnly: false, 2),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
				{
					8
				}, 1.5f),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					1
				}, new int[1]
				{
					1
				}, 1, new SC_GetIntCondition(2), false, 8, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					2
				}, new int[1]
				{
					1
				}, 2, new SC_GetIntCondition(2), false, 8, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					3
				}, new int[1]
				{
					1
				}, 3, new SC_GetIntCondition(2), false, 8, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					4
				}, new int[1]
				{
					1
				}, 4, new SC_GetIntCondition(2), false, 8, true, -1),
				new SO_EndRoundChangeGemElement(new int[1]
				{
					5
				}, new int[1]
				{
					1
				}, 5, new SC_GetIntCondition(2), false, 8, true, -1)
			});
		// The FloatBaseOnNumElementCombo table for element {1} is 1f, 2.25f, 3.5f, 4.75f, 6f,
		// rising by 1.25 per step. useHighestComoToCal is set and the mid-gem equivalence is off.
		case 1598:
			return new GenericPS(new SkillCondition[1], new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementCombo(new int[1]
				{
					1
				}, calculateOnlyIfCurrentRoundFull: true, allowNormalAttack: true, new float[5]
				{
					1f,
					2.25f,
					3.5f,
					4.75f,
					6f
				}, 1f, 1f, 1, useHighestComoToCal: true, considerEqual_MidGemAsMidHeart: false))
			});
		}
	}
}
