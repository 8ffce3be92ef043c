/*
 * Turns a wave-skill id into a newly built enemy effect through one switch on exact ids from 10001
 * to 10355, reading nothing but the id. The ids come in runs, and each run repeats one constructor
 * call while changing only one or two arguments, such as a count, an element, a race or column
 * list, or a factor. Many runs also share one numeric id argument, such as 1001 or 1039, across
 * all their entries. Several runs are copies of earlier runs with one argument swapped, so editing
 * a value often means editing its twin run too.
 */
using System;
using UnityEngine;

public abstract partial class EnemyAttribute
{
	/// <summary>
	/// Builds the enemy effect for one wave-skill id. Every branch constructs a new object, so no
	/// two callers ever share one instance, and the method never returns null. An id with no case
	/// gets an EmptyEnemyAttribute rather than an error, so callers cannot tell an unused id from
	/// one that was never added.
	/// </summary>
	public static EnemyAttribute SkillInit_WaveSkill(int id)
	{
		// Ids are matched exactly, one case per value. Neighbouring ids are not derived from one
		// another, so changing one entry leaves the rest of its group as it was.
		switch (id)
		{
		// In a C# switch the position of default does not affect matching; it is taken only when
		// no case label equals id. Ids inside the range that have no case (10122 to 10133 here)
		// also land on it and get the empty effect.
		default:
			// Ids below 10001 or above 10355, including 0 and negative ids, reach this branch as
			// well; for example 10356 returns an EmptyEnemyAttribute, just as 10122 does.
			return new EmptyEnemyAttribute();
		// Every FixedPosEffect_EA call in this switch passes false fourth, null seventh and true
		// tenth, and ends with false, 0, null and string.Empty. Only the first three, the fifth
		// and sixth, the eighth and ninth pair, and the eleventh argument change between runs, so
		// those are the columns to compare when checking one line against its neighbours.
		case 10001:
			// 10001 to 10006 share 36 in the fifth argument and id 1001. The first, second and
			// sixth arguments are the same n, from 1 to 3, at 0.1 (10001 to 10003) and at 0.2
			// (10004 to 10006).
			return new FixedPosEffect_EA(1, 1, 0.1f, false, 36, 1, null, false, null, true, 1001, false, 0, null, string.Empty);
		// For 10002 the traced values are n = 2 in the first, second and sixth slots, 0.1f third
		// and 36 fifth; 10005 builds the same call with 0.2f, so the two differ only in that third
		// argument.
		case 10002:
			return new FixedPosEffect_EA(2, 2, 0.1f, false, 36, 2, null, false, null, true, 1001, false, 0, null, string.Empty);
		case 10003:
			return new FixedPosEffect_EA(3, 3, 0.1f, false, 36, 3, null, false, null, true, 1001, false, 0, null, string.Empty);
		// Id 10001 + 3t + (n - 1) gives n with the factor 0.1f for t = 0 and 0.2f for t = 1. For
		// example 10006 is t = 1 and n = 3, so it passes 3, 3, 0.2f and 3.
		case 10004:
			return new FixedPosEffect_EA(1, 1, 0.2f, false, 36, 1, null, false, null, true, 1001, false, 0, null, string.Empty);
		case 10005:
			return new FixedPosEffect_EA(2, 2, 0.2f, false, 36, 2, null, false, null, true, 1001, false, 0, null, string.Empty);
		case 10006:
			return new FixedPosEffect_EA(3, 3, 0.2f, false, 36, 3, null, false, null, true, 1001, false, 0, null, string.Empty);
		case 10007:
			// 10007 to 10011 pass true with an empty array (new int[0]), not null, together with
			// -1f and id 1002. 10001 to 10006 pass false with null. Keep each flag with its
			// matching array form when copying a line between the groups.
			return new FixedPosEffect_EA(1, 1, -1f, false, 36, 1, null, true, new int[0], true, 1002, false, 0, null, string.Empty);
		// 10008 passes 2 in slots one, two and six with -1f, true, an empty array and 1002; its
		// counterpart 10002 in the first run passes 0.1f, false, null and 1001 instead.
		case 10008:
			return new FixedPosEffect_EA(2, 2, -1f, false, 36, 2, null, true, new int[0], true, 1002, false, 0, null, string.Empty);
		case 10009:
			return new FixedPosEffect_EA(3, 3, -1f, false, 36, 3, null, true, new int[0], true, 1002, false, 0, null, string.Empty);
		// Here n runs to 5 rather than 3, so the run is five ids long; 10010 traces to n = 4 in
		// slots one, two and six, with -1f third and 36 fifth.
		case 10010:
			return new FixedPosEffect_EA(4, 4, -1f, false, 36, 4, null, true, new int[0], true, 1002, false, 0, null, string.Empty);
		case 10011:
			return new FixedPosEffect_EA(5, 5, -1f, false, 36, 5, null, true, new int[0], true, 1002, false, 0, null, string.Empty);
		// The GenericEA calls built around a single SO_EnemyAttribute use the form that takes one
		// outcome followed by true, -1, false, true, false, false and an id. The calls from 10116
		// on that take condition and outcome arrays use a different parameter list, so the
		// trailing arguments of one form do not line up with the other's when a line is copied
		// between them.
		case 10012:
			// 10012 to 10020 apply DetonationGemStatus(0.2) to a RANDOM count of 1 to 9 gems.
			// Apart from that count, every argument matches across the group.
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		// Each entry nests three constructions, a DetonationGemStatus inside a GemStatus_EA inside
		// an SO_EnemyAttribute with SkillActiviateTime.None, and all three are built anew on every
		// call. For 10013 the count array is {2}; the last argument of the GemStatus_EA stays -1
		// throughout this run.
		case 10013:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		case 10014:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 3 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		case 10015:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 4 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		case 10016:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 5 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		// The count is id minus 10011, so 10017 asks for 6 random gems and 10020 for 9. Every
		// other argument, including the 0.2f detonation value, the -1 at the end of the
		// GemStatus_EA and id 1004, repeats unchanged.
		case 10017:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 6 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		case 10018:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 7 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		case 10019:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 8 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		case 10020:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new DetonationGemStatus(0.2f), PuzzleGemIndexGetType.RANDOM, new int[1] { 9 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1004);
		case 10021:
			// new int[1] with no initializer is an array holding the single value 0. This case is
			// therefore the 0 step of the series that 10022 to 10026 continue with 1 to 5, all at
			// 0.1 and id 1001.
			return new FireGemEA(new int[1], 0.1f, null, 0, true, 1001);
		// FireGemEA takes the value array, 0.1f, null, 0, true and an id, and only the array
		// changes here. The value is id minus 10021, so 10024 passes {3}.
		case 10022:
			return new FireGemEA(new int[1] { 1 }, 0.1f, null, 0, true, 1001);
		case 10023:
			return new FireGemEA(new int[1] { 2 }, 0.1f, null, 0, true, 1001);
		case 10024:
			return new FireGemEA(new int[1] { 3 }, 0.1f, null, 0, true, 1001);
		// The null and 0 after the float are the same in all twelve FireGemEA entries of the
		// switch, in this run and in 10081 to 10086, so the array, the float and the id are the
		// only slots to check.
		case 10025:
			return new FireGemEA(new int[1] { 4 }, 0.1f, null, 0, true, 1001);
		case 10026:
			return new FireGemEA(new int[1] { 5 }, 0.1f, null, 0, true, 1001);
		case 10027:
			// 10027 to 10031 zero the count arguments and change only the fifth, from 18 to 22, at
			// 0.1 with id 1001. 10087 to 10091 repeat these with 2f and id 1007.
			return new FixedPosEffect_EA(0, 0, 0.1f, false, 18, 0, null, false, null, true, 1001, false, 0, null, string.Empty);
		// The fifth argument is id minus 10009, so 10028 gives 19 and 10031 gives 22. The first,
		// second and sixth slots are all 0 here, where the 36 runs put n in them.
		case 10028:
			return new FixedPosEffect_EA(0, 0, 0.1f, false, 19, 0, null, false, null, true, 1001, false, 0, null, string.Empty);
		case 10029:
			return new FixedPosEffect_EA(0, 0, 0.1f, false, 20, 0, null, false, null, true, 1001, false, 0, null, string.Empty);
		// 10030 passes 21 in the fifth slot; the first, second and sixth slots are 0 and the float
		// is 0.1f, as in the rest of this run.
		case 10030:
			return new FixedPosEffect_EA(0, 0, 0.1f, false, 21, 0, null, false, null, true, 1001, false, 0, null, string.Empty);
		case 10031:
			return new FixedPosEffect_EA(0, 0, 0.1f, false, 22, 0, null, false, null, true, 1001, false, 0, null, string.Empty);
		case 10032:
			// 10032 to 10043 pass 100 to 1000 in steps of 100, then 1500 and 2000, all with 6.
			// 10044 to 10055 repeat the same twelve values with 999 in that slot.
			return new MovingGemBossSkill(100f, false, 6, false, 0, true, 1001);
		// MovingGemBossSkill takes a float first, then false, the 6 or 999 value, false, 0, true
		// and 1001. For 10032 to 10041 the first value is (id - 10031) x 100, so 10035 gives 400f;
		// 10042 and 10043 break that step with 1500f and 2000f.
		case 10033:
			return new MovingGemBossSkill(200f, false, 6, false, 0, true, 1001);
		case 10034:
			return new MovingGemBossSkill(300f, false, 6, false, 0, true, 1001);
		case 10035:
			return new MovingGemBossSkill(400f, false, 6, false, 0, true, 1001);
		case 10036:
			return new MovingGemBossSkill(500f, false, 6, false, 0, true, 1001);
		case 10037:
			return new MovingGemBossSkill(600f, false, 6, false, 0, true, 1001);
		// 10038 traces to (10038 - 10031) x 100 = 700f, passed with 6 and 1001.
		case 10038:
			return new MovingGemBossSkill(700f, false, 6, false, 0, true, 1001);
		case 10039:
			return new MovingGemBossSkill(800f, false, 6, false, 0, true, 1001);
		case 10040:
			return new MovingGemBossSkill(900f, false, 6, false, 0, true, 1001);
		case 10041:
			return new MovingGemBossSkill(1000f, false, 6, false, 0, true, 1001);
		case 10042:
			return new MovingGemBossSkill(1500f, false, 6, false, 0, true, 1001);
		case 10043:
			return new MovingGemBossSkill(2000f, false, 6, false, 0, true, 1001);
		case 10044:
			// This is the 999 copy of the 10032 series, value for value.
			return new MovingGemBossSkill(100f, false, 999, false, 0, true, 1001);
		// Each id here equals its twin in the 6 run plus 12, with the same first value: 10046 and
		// 10034 both pass 300f, and only the third argument differs.
		case 10045:
			return new MovingGemBossSkill(200f, false, 999, false, 0, true, 1001);
		case 10046:
			return new MovingGemBossSkill(300f, false, 999, false, 0, true, 1001);
		case 10047:
			return new MovingGemBossSkill(400f, false, 999, false, 0, true, 1001);
		case 10048:
			return new MovingGemBossSkill(500f, false, 999, false, 0, true, 1001);
		case 10049:
			return new MovingGemBossSkill(600f, false, 999, false, 0, true, 1001);
		// 10050 passes 700f with 999, the twin of 10038 twelve ids earlier.
		case 10050:
			return new MovingGemBossSkill(700f, false, 999, false, 0, true, 1001);
		case 10051:
			return new MovingGemBossSkill(800f, false, 999, false, 0, true, 1001);
		case 10052:
			return new MovingGemBossSkill(900f, false, 999, false, 0, true, 1001);
		case 10053:
			return new MovingGemBossSkill(1000f, false, 999, false, 0, true, 1001);
		// The last two ids pass 1500f and 2000f, so the step of 100 holds only from 10044 to
		// 10053, where the value reaches 1000f.
		case 10054:
			return new MovingGemBossSkill(1500f, false, 999, false, 0, true, 1001);
		case 10055:
			return new MovingGemBossSkill(2000f, false, 999, false, 0, true, 1001);
		case 10056:
			// 10056 to 10060 give the whole team a FloatBaseOnNumElementGemErase over element 1 to
			// 5 with the array {1, 0.5}. 10061 to 10065 are the same with {1, 0.1}. The last id is
			// 1004 for element 1, and 1032 + n for elements n = 2 to 5 (1034 to 1037).
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 1 }, true, true, true, true, new float[2] { 1f, 0.5f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1004);
		// These calls use the SO_IncreaseAbility form whose third argument is a
		// FloatBaseOnNumElementGemErase object, not the two float factors of the runs from 10144
		// on, and the list argument is null with WHOLE_TEAM. The element is id minus 10055 here
		// and id minus 10060 in the {1, 0.1} run.
		case 10057:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 2 }, true, true, true, true, new float[2] { 1f, 0.5f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1034);
		case 10058:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 3 }, true, true, true, true, new float[2] { 1f, 0.5f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1035);
		// 10059 is element 4 with {1f, 0.5f} and id 1036, which is 1032 + 4.
		case 10059:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 4 }, true, true, true, true, new float[2] { 1f, 0.5f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1036);
		case 10060:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 5 }, true, true, true, true, new float[2] { 1f, 0.5f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1037);
		// 10061 traces to element 1 with {1f, 0.1f} and id 1004, the same id as 10056; only the
		// float array tells the two runs apart, so the id argument alone does not identify the
		// run.
		case 10061:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 1 }, true, true, true, true, new float[2] { 1f, 0.1f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1004);
		case 10062:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 2 }, true, true, true, true, new float[2] { 1f, 0.1f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1034);
		case 10063:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 3 }, true, true, true, true, new float[2] { 1f, 0.1f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1035);
		// 10064 is element 4 with {1f, 0.1f} and id 1036, the same id as 10059. The remaining
		// SO_IncreaseAbility arguments, from the three nulls to the final 0, match the 0.5 run
		// entry for entry.
		case 10064:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 4 }, true, true, true, true, new float[2] { 1f, 0.1f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1036);
		case 10065:
			return new GenericEA(IconIndex.NONE, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, new FloatBaseOnNumElementGemErase(new int[1] { 5 }, true, true, true, true, new float[2] { 1f, 0.1f }, 1f, 0f, 1f), null, null, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, false, 0), true, -1, false, true, false, false, 1037);
		case 10066:
			// 10066 to 10071 select gems BASE_ON_ELEMENT, so the array value is an element, 1 to
			// 6, not a count. Compare the RANDOM groups around it.
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new PoisonGemStatus(), PuzzleGemIndexGetType.BASE_ON_ELEMENT, new int[1] { 1 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1005);
		// PoisonGemStatus takes no arguments, so the element in the array is the only difference
		// between these six calls, and all six share id 1005; 10069 selects element 4. This run
		// reaches element 6, unlike the 10056 and 10134 runs, which stop at 5.
		case 10067:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new PoisonGemStatus(), PuzzleGemIndexGetType.BASE_ON_ELEMENT, new int[1] { 2 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1005);
		case 10068:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new PoisonGemStatus(), PuzzleGemIndexGetType.BASE_ON_ELEMENT, new int[1] { 3 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1005);
		case 10069:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new PoisonGemStatus(), PuzzleGemIndexGetType.BASE_ON_ELEMENT, new int[1] { 4 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1005);
		case 10070:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new PoisonGemStatus(), PuzzleGemIndexGetType.BASE_ON_ELEMENT, new int[1] { 5 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1005);
		// 10071 selects element 6. This is the only GemStatus_EA run in the switch that selects by
		// BASE_ON_ELEMENT; every other one uses RANDOM.
		case 10071:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new PoisonGemStatus(), PuzzleGemIndexGetType.BASE_ON_ELEMENT, new int[1] { 6 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1005);
		case 10072:
			// 10072 to 10080 pass 2 to 10 with false and Level4000. 10210 to 10218 change the flag
			// to true, and 10330 to 10338 and 10339 to 10346 repeat both forms at Level8000. The
			// last group ends at 9.
			return new LimitedMoveGemTime(2f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		// The first argument is id minus 10070, so 10073 gives 3f and 10080 gives 10f. The second
		// argument is true in every LimitedMoveGemTime of the switch.
		case 10073:
			return new LimitedMoveGemTime(3f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10074:
			return new LimitedMoveGemTime(4f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10075:
			return new LimitedMoveGemTime(5f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		// 10076 passes 6f, true, false and Level4000. The priority is Level4000 for 10072 to 10080
		// and 10210 to 10218, and Level8000 for 10330 to 10346.
		case 10076:
			return new LimitedMoveGemTime(6f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10077:
			return new LimitedMoveGemTime(7f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10078:
			return new LimitedMoveGemTime(8f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10079:
			return new LimitedMoveGemTime(9f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10080:
			return new LimitedMoveGemTime(10f, true, false, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10081:
			// This is the same 0 to 5 series as 10021 to 10026, but with 2f and id 1007 in place
			// of 0.1f and 1001.
			return new FireGemEA(new int[1], 2f, null, 0, true, 1007);
		// As in 10021, the value is id minus the run's first id, so 10084 passes {3} with 2f and
		// 1007.
		case 10082:
			return new FireGemEA(new int[1] { 1 }, 2f, null, 0, true, 1007);
		case 10083:
			return new FireGemEA(new int[1] { 2 }, 2f, null, 0, true, 1007);
		case 10084:
			return new FireGemEA(new int[1] { 3 }, 2f, null, 0, true, 1007);
		// 10085 passes {4} with 2f and id 1007, the 2f twin of 10025, which is 60 ids earlier.
		case 10085:
			return new FireGemEA(new int[1] { 4 }, 2f, null, 0, true, 1007);
		case 10086:
			return new FireGemEA(new int[1] { 5 }, 2f, null, 0, true, 1007);
		case 10087:
			// This is the 2f copy of 10027 to 10031.
			return new FixedPosEffect_EA(0, 0, 2f, false, 18, 0, null, false, null, true, 1007, false, 0, null, string.Empty);
		// 10088 passes 19 in the fifth slot, the same as 10028, which is 60 ids earlier; the
		// pairing holds across the run, with each id 60 above its 0.1 twin.
		case 10088:
			return new FixedPosEffect_EA(0, 0, 2f, false, 19, 0, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10089:
			return new FixedPosEffect_EA(0, 0, 2f, false, 20, 0, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10090:
			// 10090 passes 21 with 2f and 1007, the same fifth value as 10030.
			return new FixedPosEffect_EA(0, 0, 2f, false, 21, 0, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10091:
			return new FixedPosEffect_EA(0, 0, 2f, false, 22, 0, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10092:
			// 10092 to 10096 are the 36 form of 10001, with n from 1 to 5 at 2f and id 1007.
			return new FixedPosEffect_EA(1, 1, 2f, false, 36, 1, null, false, null, true, 1007, false, 0, null, string.Empty);
		// These reuse the 2f and 1007 of 10081 to 10091, and unlike 10001 to 10006 they run n up
		// to 5; 10095 gives n = 4 in slots one, two and six.
		case 10093:
			return new FixedPosEffect_EA(2, 2, 2f, false, 36, 2, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10094:
			return new FixedPosEffect_EA(3, 3, 2f, false, 36, 3, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10095:
			return new FixedPosEffect_EA(4, 4, 2f, false, 36, 4, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10096:
			return new FixedPosEffect_EA(5, 5, 2f, false, 36, 5, null, false, null, true, 1007, false, 0, null, string.Empty);
		case 10097:
			// 10097 to 10109 all pass 30 and zeros, -1f, true, and id 1008. 10097 and 10098 differ
			// only in the array, {-1} against {-2}. From 10099 on, only the fifth argument
			// changes: 29 to 33, then 23 to 28.
			return new FixedPosEffect_EA(30, 0, -1f, false, 0, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		// 10098 is the only entry in this run with {-2}; the other twelve pass {-1}. Its fifth
		// argument is 0, like 10097, before the 29 to 33 and 23 to 28 values begin.
		case 10098:
			return new FixedPosEffect_EA(30, 0, -1f, false, 0, 0, null, true, new int[1] { -2 }, true, 1008, false, 0, null, string.Empty);
		case 10099:
			return new FixedPosEffect_EA(30, 0, -1f, false, 29, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10100:
			return new FixedPosEffect_EA(30, 0, -1f, false, 30, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		// 10101 passes 31 in the fifth slot; from 10099 to 10103 that value is id minus 10070.
		case 10101:
			return new FixedPosEffect_EA(30, 0, -1f, false, 31, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10102:
			return new FixedPosEffect_EA(30, 0, -1f, false, 32, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10103:
			return new FixedPosEffect_EA(30, 0, -1f, false, 33, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		// The fifth argument drops from 33 at 10103 to 23 at 10104, then climbs by one to 28 at
		// 10109, so the run is not ordered by that value; 10106 gives 25.
		case 10104:
			return new FixedPosEffect_EA(30, 0, -1f, false, 23, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10105:
			return new FixedPosEffect_EA(30, 0, -1f, false, 24, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10106:
			return new FixedPosEffect_EA(30, 0, -1f, false, 25, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		// From 10104 to 10109 the fifth value is id minus 10081, so 10107 gives 26.
		case 10107:
			return new FixedPosEffect_EA(30, 0, -1f, false, 26, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10108:
			return new FixedPosEffect_EA(30, 0, -1f, false, 27, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10109:
			return new FixedPosEffect_EA(30, 0, -1f, false, 28, 0, null, true, new int[1] { -1 }, true, 1008, false, 0, null, string.Empty);
		case 10110:
			// 10110 to 10115 apply FreezeGemStatus(9999, 2) to a RANDOM count of 1 to 6, with id
			// 1009.
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new FreezeGemStatus(9999, 2), PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1009);
		// Each entry builds its own FreezeGemStatus(9999, 2). The RANDOM count is id minus 10109,
		// so 10113 asks for 4 gems, and the last argument of the GemStatus_EA stays -1.
		case 10111:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new FreezeGemStatus(9999, 2), PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1009);
		case 10112:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new FreezeGemStatus(9999, 2), PuzzleGemIndexGetType.RANDOM, new int[1] { 3 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1009);
		case 10113:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new FreezeGemStatus(9999, 2), PuzzleGemIndexGetType.RANDOM, new int[1] { 4 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1009);
		case 10114:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new FreezeGemStatus(9999, 2), PuzzleGemIndexGetType.RANDOM, new int[1] { 5 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1009);
		// 10115 asks for 6 random gems, the largest count of the freeze run, with the same
		// FreezeGemStatus(9999, 2) and id 1009 as 10110.
		case 10115:
			return new GenericEA(IconIndex.NONE, new SO_EnemyAttribute(new GemStatus_EA(new FreezeGemStatus(9999, 2), PuzzleGemIndexGetType.RANDOM, new int[1] { 6 }, false, false, -1), SkillActiviateTime.None, false), true, -1, false, true, false, false, 1009);
		case 10116:
			// 10116 to 10121 use a two-slot condition array left all null. Their outcomes are a
			// SO_CleanGemStatus({2}) set to EachRound, listed first, and an electric-gem outcome
			// set to EnterBattleZone_And_EachRound. Only the RANDOM count, 1 to 6, changes between
			// ids.
			return new GenericEA(IconIndex.NONE, new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_CleanGemStatus(new int[1] { 2 }, SkillActiviateTime.EachRound),
				new SO_EnemyAttribute(new GemStatus_EA(new ElectricGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, -1), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1010);
		// Here the conditions are a two-slot array whose slots are null, whereas 10144 onward pass
		// null in place of the array and 10139 onward fill the first slot. Keep whichever form a
		// run uses when copying it.
		case 10117:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_CleanGemStatus(new int[1] { 2 }, SkillActiviateTime.EachRound),
				new SO_EnemyAttribute(new GemStatus_EA(new ElectricGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, -1), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1010);
		// The RANDOM count is id minus 10115, so 10118 asks for 3 electric gems, while the
		// SO_CleanGemStatus with {2} is the same in every entry of the run.
		case 10118:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_CleanGemStatus(new int[1] { 2 }, SkillActiviateTime.EachRound),
				new SO_EnemyAttribute(new GemStatus_EA(new ElectricGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 3 }, false, false, -1), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1010);
		// 10119 asks for 4 electric gems at EnterBattleZone_And_EachRound; the clean outcome stays
		// at EachRound, so the two outcomes of one entry carry different activation times.
		case 10119:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_CleanGemStatus(new int[1] { 2 }, SkillActiviateTime.EachRound),
				new SO_EnemyAttribute(new GemStatus_EA(new ElectricGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 4 }, false, false, -1), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1010);
		case 10120:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_CleanGemStatus(new int[1] { 2 }, SkillActiviateTime.EachRound),
				new SO_EnemyAttribute(new GemStatus_EA(new ElectricGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 5 }, false, false, -1), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1010);
		case 10121:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2], new SkillOutcome[2]
			{
				new SO_CleanGemStatus(new int[1] { 2 }, SkillActiviateTime.EachRound),
				new SO_EnemyAttribute(new GemStatus_EA(new ElectricGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 6 }, false, false, -1), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1010);
		case 10134:
			// 10134 to 10138 switch the whole team to element 1 to 5. There is no element 6 entry
			// here.
			return new ChangePlayerToElementEA(PlayerMonsterGetType.WHOLE_TEAM, null, 1, true);
		// ChangePlayerToElementEA receives the target type, a null list, the element and then
		// true. The element is id minus 10133, so 10137 switches the team to element 4.
		case 10135:
			return new ChangePlayerToElementEA(PlayerMonsterGetType.WHOLE_TEAM, null, 2, true);
		case 10136:
			return new ChangePlayerToElementEA(PlayerMonsterGetType.WHOLE_TEAM, null, 3, true);
		case 10137:
			return new ChangePlayerToElementEA(PlayerMonsterGetType.WHOLE_TEAM, null, 4, true);
		case 10138:
			return new ChangePlayerToElementEA(PlayerMonsterGetType.WHOLE_TEAM, null, 5, true);
		case 10139:
			// 10139 to 10143 pair a two-slot condition array with a two-slot outcome array. The
			// first condition is SC_GemHasStatus(16, true) and the second is null, alongside an
			// SO_Parry and a bubble-gem outcome. Keep both arrays the same length when adding an
			// entry.
			return new GenericEA(IconIndex.NONE, new SkillCondition[2]
			{
				new SC_GemHasStatus(16, true),
				null
			}, new SkillOutcome[2]
			{
				new SO_Parry(1f, -1, -1, false, -1),
				new SO_EnemyAttribute(new GemStatus_EA(new BubbleGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, 1), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1011);
		// In this run the RANDOM count appears twice, in the index array and again as the last
		// argument of the GemStatus_EA, which stays -1 in the detonation, poison, freeze and
		// electric runs. For 10140 both are 2; changing one without the other makes them disagree.
		case 10140:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2]
			{
				new SC_GemHasStatus(16, true),
				null
			}, new SkillOutcome[2]
			{
				new SO_Parry(1f, -1, -1, false, -1),
				new SO_EnemyAttribute(new GemStatus_EA(new BubbleGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, 2), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1011);
		case 10141:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2]
			{
				new SC_GemHasStatus(16, true),
				null
			}, new SkillOutcome[2]
			{
				new SO_Parry(1f, -1, -1, false, -1),
				new SO_EnemyAttribute(new GemStatus_EA(new BubbleGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 3 }, false, false, 3), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1011);
		// The count is id minus 10138, so 10142 passes {4} and 4. The SC_GemHasStatus and SO_Parry
		// arguments do not change across the five ids, and all five share id 1011.
		case 10142:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2]
			{
				new SC_GemHasStatus(16, true),
				null
			}, new SkillOutcome[2]
			{
				new SO_Parry(1f, -1, -1, false, -1),
				new SO_EnemyAttribute(new GemStatus_EA(new BubbleGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 4 }, false, false, 4), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1011);
		// 10143 passes {5} and 5, the largest count of the bubble run, with the same 1011 as the
		// others.
		case 10143:
			return new GenericEA(IconIndex.NONE, new SkillCondition[2]
			{
				new SC_GemHasStatus(16, true),
				null
			}, new SkillOutcome[2]
			{
				new SO_Parry(1f, -1, -1, false, -1),
				new SO_EnemyAttribute(new GemStatus_EA(new BubbleGemStatus(), PuzzleGemIndexGetType.RANDOM, new int[1] { 5 }, false, false, 5), SkillActiviateTime.EnterBattleZone_And_EachRound, false)
			}, true, true, false, false, 1011);
		case 10144:
			// 10144 to 10148 lower element 2 and raise element 1 by the same step, so each pair
			// sums to 2. The steps are 0.8 with 1.2, 0.6 with 1.4, 0.4 with 1.6, 0.2 with 1.8, and
			// 0 with 2. The first two factors of each SO_IncreaseAbility are always set equal.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 0.8f, 0.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 1 }, 1.2f, 1.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1012);
		// Here the SO_IncreaseAbility form takes three floats after the list, then null, -1, 0,
		// false, the two effect values, false and 0. For 10145 element 2 gets 0.6f, 0.6f, 1f and
		// element 1 gets 1.4f, 1.4f, 1f; the step from the previous id is 0.2.
		case 10145:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 0.6f, 0.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 1 }, 1.4f, 1.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1012);
		case 10146:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 0.4f, 0.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 1 }, 1.6f, 1.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1012);
		// 10147 passes 0.2f for element 2 and 1.8f for element 1; the third factor is 1f on both
		// sides in every entry.
		case 10147:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 0.2f, 0.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 1 }, 1.8f, 1.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1012);
		// At 10148 the lowered side reaches 0f and the raised side 2f, the end of the scale; the
		// run has five ids for the five steps down from 0.8 by 0.2.
		case 10148:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 1 }, 2f, 2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1012);
		case 10149:
			// 10149 to 10153 repeat the 10144 scale, but lower element 3 and raise element 2, with
			// id 1013.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 3 }, 0.8f, 0.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 1.2f, 1.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1013);
		// Each id here is its 10144 twin plus 5, with both elements raised by one: 10151 lowers
		// element 3 to 0.4f and raises element 2 to 1.6f, as 10146 does for elements 2 and 1.
		case 10150:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 3 }, 0.6f, 0.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 1.4f, 1.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1013);
		case 10151:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 3 }, 0.4f, 0.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 1.6f, 1.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1013);
		// 10152 gives 0.2f to element 3 and 1.8f to element 2, the twin of 10147 with both
		// elements raised by one and id 1013 in place of 1012.
		case 10152:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 3 }, 0.2f, 0.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 1.8f, 1.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1013);
		case 10153:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 3 }, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1] { 2 }, 2f, 2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1013);
		case 10154:
			// 10154 to 10158 use the same 0.8/1.2 to 0/2 scale by race. The eight-race list does
			// not contain 3, which the second outcome targets alone, so no race is in both lists.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[8] { 1, 2, 4, 5, 6, 8, 11, 10 }, 0.8f, 0.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 1.2f, 1.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1014);
		// The eight-race list is written out again in each of the five entries, in the same order,
		// with 11 before 10. Neither list here contains 7 or 9. 10155 gives the eight races 0.6f
		// and race 3 1.4f, with id 1014.
		case 10155:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[8] { 1, 2, 4, 5, 6, 8, 11, 10 }, 0.6f, 0.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 1.4f, 1.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1014);
		case 10156:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[8] { 1, 2, 4, 5, 6, 8, 11, 10 }, 0.4f, 0.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 1.6f, 1.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1014);
		// 10157 gives the eight races 0.2f and race 3 1.8f; 10158 then ends at 0f and 2f, as 10148
		// and 10153 do.
		case 10157:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[8] { 1, 2, 4, 5, 6, 8, 11, 10 }, 0.2f, 0.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 1.8f, 1.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1014);
		case 10158:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[2]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[8] { 1, 2, 4, 5, 6, 8, 11, 10 }, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 2f, 2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0)
			}, true, true, false, false, 1014);
		case 10159:
			// 10159 to 10163 pass 5000, 10000, 15000, 20000 and 50000. Steps are 5000 until the
			// last, which jumps by 30000.
			return new HealPlayerEveryTurnEA(5000, true);
		// HealPlayerEveryTurnEA takes the amount as an int and then true; 10160 passes 10000,
		// twice the value of 10159.
		case 10160:
			return new HealPlayerEveryTurnEA(10000, true);
		case 10161:
			return new HealPlayerEveryTurnEA(15000, true);
		// 10162 passes 20000, the last value on the 5000 step; the next id, 10163, jumps to 50000.
		case 10162:
			return new HealPlayerEveryTurnEA(20000, true);
		case 10163:
			return new HealPlayerEveryTurnEA(50000, true);
		case 10164:
			// Element n gets id 1015 + n at the 0.2 and 0.25 tiers (1016 to 1021). It gets 1021 +
			// n at the 0.1 and 0.05 tiers (1022 to 1027). All four tiers pass -9999 and 0 after
			// the chance, and four trues.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(1, 0.2f, -9999, 0) }, true, true, true, true, 1016);
		// SO_IncreaseElementDropChance takes the element, the chance, -9999 and 0. It is wrapped
		// in a one-slot outcome array with null conditions, and this GenericEA form ends with four
		// trues, where every other run of that form ends with true, true, false, false.
		case 10165:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(2, 0.2f, -9999, 0) }, true, true, true, true, 1017);
		case 10166:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(3, 0.2f, -9999, 0) }, true, true, true, true, 1018);
		case 10167:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(4, 0.2f, -9999, 0) }, true, true, true, true, 1019);
		case 10168:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(5, 0.2f, -9999, 0) }, true, true, true, true, 1020);
		// The element is id minus 10163, so 10169 gives element 6 with 0.2f and id 1021.
		case 10169:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(6, 0.2f, -9999, 0) }, true, true, true, true, 1021);
		case 10170:
			// This is the 0.25 tier for elements 1 to 6. It reuses the ids of the 0.2 tier.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(1, 0.25f, -9999, 0) }, true, true, true, true, 1016);
		// The element is id minus 10169 here, so 10171 repeats element 2 and id 1017 of 10165, now
		// with 0.25f.
		case 10171:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(2, 0.25f, -9999, 0) }, true, true, true, true, 1017);
		case 10172:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(3, 0.25f, -9999, 0) }, true, true, true, true, 1018);
		case 10173:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(4, 0.25f, -9999, 0) }, true, true, true, true, 1019);
		// 10174 traces to element 5, chance 0.25f and id 1020, the same element and id as 10168 at
		// 0.2f.
		case 10174:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(5, 0.25f, -9999, 0) }, true, true, true, true, 1020);
		case 10175:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(6, 0.25f, -9999, 0) }, true, true, true, true, 1021);
		case 10176:
			// This is the 0.1 tier. It starts the 1022 to 1027 id range that the 0.05 tier at
			// 10182 reuses.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(1, 0.1f, -9999, 0) }, true, true, true, true, 1022);
		// 10177 gives element 2 at 0.1f with id 1023; the 0.05 tier at 10183 builds the same call
		// with 0.05f, six ids later.
		case 10177:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(2, 0.1f, -9999, 0) }, true, true, true, true, 1023);
		case 10178:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(3, 0.1f, -9999, 0) }, true, true, true, true, 1024);
		case 10179:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(4, 0.1f, -9999, 0) }, true, true, true, true, 1025);
		// 10180 traces to element 5 at 0.1f with id 1026, which is 1021 + 5.
		case 10180:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(5, 0.1f, -9999, 0) }, true, true, true, true, 1026);
		case 10181:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(6, 0.1f, -9999, 0) }, true, true, true, true, 1027);
		// For the 0.05 tier the element is id minus 10181, so 10182 is element 1 with id 1022,
		// like 10176.
		case 10182:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(1, 0.05f, -9999, 0) }, true, true, true, true, 1022);
		case 10183:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(2, 0.05f, -9999, 0) }, true, true, true, true, 1023);
		case 10184:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(3, 0.05f, -9999, 0) }, true, true, true, true, 1024);
		case 10185:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(4, 0.05f, -9999, 0) }, true, true, true, true, 1025);
		case 10186:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(5, 0.05f, -9999, 0) }, true, true, true, true, 1026);
		// 10187 is element 6 at 0.05f with id 1027, the last drop-chance entry; the -9999 and 0
		// after the chance are the same in all 24 entries from 10164.
		case 10187:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseElementDropChance(6, 0.05f, -9999, 0) }, true, true, true, true, 1027);
		case 10188:
			// 10188 to 10193 block element n with false and end with true, true, and id 1027 + n.
			// 10230 to 10235 pass true to SO_CanNotEraseElement and end with false, false, but
			// keep the same ids 1028 to 1033.
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 1 }, false), true, -1, false, true, true, true, 1028);
		// This GenericEA form takes the single SO_CanNotEraseElement followed by true, -1, false,
		// true and two more flags. The element is id minus 10187 and the id argument is 1027 plus
		// that element, so 10191 blocks element 4 with 1031.
		case 10189:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 2 }, false), true, -1, false, true, true, true, 1029);
		case 10190:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 3 }, false), true, -1, false, true, true, true, 1030);
		case 10191:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 4 }, false), true, -1, false, true, true, true, 1031);
		case 10192:
			// 10192 blocks element 5 with false and id 1032. The first four values after the
			// outcome, true, -1, false and true, match the gem-status runs; only the last two
			// flags differ.
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 5 }, false), true, -1, false, true, true, true, 1032);
		case 10193:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 6 }, false), true, -1, false, true, true, true, 1033);
		case 10194:
			// 10194 to 10198 set both factors to the same value, 0.1 to 0.5 in steps of 0.1, for
			// races {1, 4}, with a RED icon effect, a GREEN bar effect and id 1038. 10261 to 10265
			// and 10266 to 10270 repeat this for {5, 8} and {3, 2}.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 1, 4 }, 0.1f, 0.1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		// Both factors step together, 0.1 per id, and the third stays 1f, so 10197 passes 0.4f,
		// 0.4f. The two effect arguments are RED and GREEN here, whereas the 1039 runs pass RED
		// for both.
		case 10195:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 1, 4 }, 0.2f, 0.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10196:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 1, 4 }, 0.3f, 0.3f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10197:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 1, 4 }, 0.4f, 0.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		// 10198 ends the run at 0.5f, 0.5f; the race list {1, 4} is the same in all five entries.
		case 10198:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 1, 4 }, 0.5f, 0.5f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10199:
			// 10199 to 10204 scale only the first factor, from 1.5 to 4 in steps of 0.5. The
			// second and third factors stay at 1, and the icon and bar effects are both RED with
			// id 1039. 10219 to 10224, 10249 to 10254 and 10255 to 10260 repeat this scale for
			// races 3, 5 and 2.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 8 }, 1.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		// The first factor is 1.5 plus 0.5 for each id after 10199, so 10202 passes 3f and 10204
		// ends the run at 4f. Race 8 is the only race in this run's list.
		case 10200:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 8 }, 2f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10201:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 8 }, 2.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10202:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 8 }, 3f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		// 10203 passes 3.5f, 1f, 1f for race 8, one step below the 4f that closes the run.
		case 10203:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 8 }, 3.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10204:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 8 }, 4f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10205:
			// 10205 to 10209 step the first value by 0.05, from 0.05 to 0.25, with 1f and the same
			// flags.
			return new PoisonAccumWaveSkillEA(0.05f, 1f, true, false);
		// For 10206 the first value is 0.1f; in general it is 0.05 times (id minus 10204), so
		// 10209 gives 0.25f.
		case 10206:
			return new PoisonAccumWaveSkillEA(0.1f, 1f, true, false);
		case 10207:
			return new PoisonAccumWaveSkillEA(0.15f, 1f, true, false);
		// 10208 passes 0.2f; the second value 1f and the flags true and false are the same in all
		// five entries.
		case 10208:
			return new PoisonAccumWaveSkillEA(0.2f, 1f, true, false);
		case 10209:
			return new PoisonAccumWaveSkillEA(0.25f, 1f, true, false);
		case 10210:
			// This is the true-flag copy of 10072 to 10080, still at Level4000.
			return new LimitedMoveGemTime(2f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		// The first argument is id minus 10208, so 10211 passes 3f and 10218 passes 10f; compared
		// with 10073 only the third argument changes, from false to true.
		case 10211:
			return new LimitedMoveGemTime(3f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10212:
			return new LimitedMoveGemTime(4f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10213:
			return new LimitedMoveGemTime(5f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10214:
			return new LimitedMoveGemTime(6f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		// 10215 passes 7f with true and Level4000, the twin of 10077, which is 138 ids earlier.
		case 10215:
			return new LimitedMoveGemTime(7f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10216:
			return new LimitedMoveGemTime(8f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10217:
			return new LimitedMoveGemTime(9f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		case 10218:
			return new LimitedMoveGemTime(10f, true, true, GemMoveTimeEvent.GemTimePriority.Level4000);
		// 10219 to 10224 are the race 3 copy of 10199 to 10204, value for value, with the same RED
		// effects and id 1039; 10222 passes 3f, like 10202.
		case 10219:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 1.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10220:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 2f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10221:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 2.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10222:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 3f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10223:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 3.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		// 10224 closes the race 3 run at 4f, 1f, 1f.
		case 10224:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 3 }, 4f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10225:
			// 10225 to 10229 use 6, and 10271 to 10295 use 1 to 5 in blocks of five. The first
			// argument n in 1 to 5 maps to id 1042 + n, and 6 maps to 1041. Each block scales
			// 0.03, 0.06, 0.08, 0.16 and 0.33, with both factors equal and 9999 as the fourth
			// argument.
			return new EatGemHurtPlayer(6, 0.03f, 0.03f, 9999f, true, true, 1041);
		// EatGemHurtPlayer takes the first argument, two equal factors, 9999f, true, true and the
		// id. The five factors are not evenly spaced, 0.03, 0.06, 0.08, 0.16 and 0.33, so each has
		// to be copied as written rather than stepped.
		case 10226:
			return new EatGemHurtPlayer(6, 0.06f, 0.06f, 9999f, true, true, 1041);
		case 10227:
			return new EatGemHurtPlayer(6, 0.08f, 0.08f, 9999f, true, true, 1041);
		// 10228 passes 0.16f for both factors with first argument 6 and id 1041, the fourth step
		// of the scale.
		case 10228:
			return new EatGemHurtPlayer(6, 0.16f, 0.16f, 9999f, true, true, 1041);
		case 10229:
			return new EatGemHurtPlayer(6, 0.33f, 0.33f, 9999f, true, true, 1041);
		case 10230:
			// This is the true variant of 10188 to 10193: the same element and id, with the two
			// trailing flags false.
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 1 }, true), true, -1, false, true, false, false, 1028);
		// 10231 blocks element 2 with the true flag and id 1029, the same id as 10189; each id
		// here is its 10188-run twin plus 42.
		case 10231:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 2 }, true), true, -1, false, true, false, false, 1029);
		case 10232:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 3 }, true), true, -1, false, true, false, false, 1030);
		case 10233:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 4 }, true), true, -1, false, true, false, false, 1031);
		// 10234 blocks element 5 with true and id 1032, the twin of 10192; its trailing flags are
		// false, false instead of true, true.
		case 10234:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 5 }, true), true, -1, false, true, false, false, 1032);
		case 10235:
			return new GenericEA(IconIndex.NONE, new SO_CanNotEraseElement(new int[1] { 6 }, true), true, -1, false, true, false, false, 1033);
		case 10236:
			// In every BlockSomeActiveSkillEA of 10236 to 10248 and 10306 to 10311, the same
			// column list is passed to both the SO_IncreaseAbility and the GetPlayersObj. Editing
			// one copy without the other makes the two target different columns.
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 1 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 1 }, null, GetPlayersOption.None), true, true, true, false);
		// BlockSomeActiveSkillEA receives 5, 6, true, 0, 0, the SO_IncreaseAbility, the
		// GetPlayersObj and then true, true, true, false. For 10236 to 10239 the column list holds
		// one column, id minus 10235, so 10238 uses column 3. The SO_IncreaseAbility factors 0f,
		// 1f, 1f are constant.
		case 10237:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 2 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 2 }, null, GetPlayersOption.None), true, true, true, false);
		case 10238:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 3 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 3 }, null, GetPlayersOption.None), true, true, true, false);
		case 10239:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 4 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[1] { 4 }, null, GetPlayersOption.None), true, true, true, false);
		case 10240:
			// From here, the column-block entries list pairs and triples of columns 1 to 4. The
			// SO_IncreaseAbility factors stay 0f, 1f, 1f for every set.
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 1, 2 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 1, 2 }, null, GetPlayersOption.None), true, true, true, false);
		// The pairs run {1, 2}, {1, 3}, {1, 4}, {2, 3}, {2, 4}, {3, 4} from 10240 to 10245, which
		// is every pair of columns 1 to 4. Each array is written twice per entry, once for each
		// target object.
		case 10241:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 1, 3 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 1, 3 }, null, GetPlayersOption.None), true, true, true, false);
		case 10242:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 1, 4 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 1, 4 }, null, GetPlayersOption.None), true, true, true, false);
		case 10243:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 2, 3 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 2, 3 }, null, GetPlayersOption.None), true, true, true, false);
		// 10244 targets columns {2, 4}, written the same way in the SO_IncreaseAbility and in the
		// GetPlayersObj.
		case 10244:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 2, 4 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 2, 4 }, null, GetPlayersOption.None), true, true, true, false);
		case 10245:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 3, 4 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[2] { 3, 4 }, null, GetPlayersOption.None), true, true, true, false);
		// The triples are {1, 2, 3} at 10246, {2, 3, 4} at 10247 and {1, 2, 4} at 10248, not in
		// the order of their sets, so the id alone does not tell which columns an entry uses.
		case 10246:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[3] { 1, 2, 3 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[3] { 1, 2, 3 }, null, GetPlayersOption.None), true, true, true, false);
		case 10247:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[3] { 2, 3, 4 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[3] { 2, 3, 4 }, null, GetPlayersOption.None), true, true, true, false);
		case 10248:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[3] { 1, 2, 4 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[3] { 1, 2, 4 }, null, GetPlayersOption.None), true, true, true, false);
		// 10249 to 10254 are the race 5 copy of 10199 to 10204, and 10255 to 10260 the race 2
		// copy; 10251 passes 2.5f for race 5, as 10201 does for race 8.
		case 10249:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 5 }, 1.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10250:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 5 }, 2f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10251:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 5 }, 2.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		// 10252 passes 3f for race 5 with RED, RED and id 1039, as 10202 does for race 8.
		case 10252:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 5 }, 3f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10253:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 5 }, 3.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10254:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 5 }, 4f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		// For race 2 the first factor is again 1.5 plus 0.5 per id, so 10258 passes 3f and 10260
		// ends at 4f.
		case 10255:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 2 }, 1.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10256:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 2 }, 2f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10257:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 2 }, 2.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10258:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 2 }, 3f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		case 10259:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 2 }, 3.5f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		// 10260 ends the race 2 run at 4f; after it the switch returns to the 1038 scale for other
		// race pairs.
		case 10260:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 2 }, 4f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.RED, false, 0) }, true, true, false, false, 1039);
		// 10261 to 10265 repeat 10194 to 10198 for races {5, 8}, and 10266 to 10270 do so for {3,
		// 2}; all fifteen entries of the three runs share id 1038. For 10263 both factors are
		// 0.3f.
		case 10261:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 5, 8 }, 0.1f, 0.1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10262:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 5, 8 }, 0.2f, 0.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10263:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 5, 8 }, 0.3f, 0.3f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		// 10264 gives races {5, 8} 0.4f, 0.4f, 1f with RED and GREEN, the twin of 10197.
		case 10264:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 5, 8 }, 0.4f, 0.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10265:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 5, 8 }, 0.5f, 0.5f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		// The list {3, 2} is written with 3 first, unlike {1, 4} and {5, 8}; keep the order as
		// written when copying an entry. 10268 gives both races 0.3f.
		case 10266:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 3, 2 }, 0.1f, 0.1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10267:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 3, 2 }, 0.2f, 0.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10268:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 3, 2 }, 0.3f, 0.3f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		// 10269 gives races {3, 2} 0.4f, 0.4f; 10270 ends the run at 0.5f.
		case 10269:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 3, 2 }, 0.4f, 0.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10270:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[1] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2] { 3, 2 }, 0.5f, 0.5f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.RED, SO_IncreaseAbility.SpecialHpBarEffect.GREEN, false, 0) }, true, true, false, false, 1038);
		case 10271:
			// This is the first argument 1 block: id 1043, scaled the same as 10225.
			return new EatGemHurtPlayer(1, 0.03f, 0.03f, 9999f, true, true, 1043);
		case 10272:
			return new EatGemHurtPlayer(1, 0.06f, 0.06f, 9999f, true, true, 1043);
		case 10273:
			return new EatGemHurtPlayer(1, 0.08f, 0.08f, 9999f, true, true, 1043);
		case 10274:
			return new EatGemHurtPlayer(1, 0.16f, 0.16f, 9999f, true, true, 1043);
		case 10275:
			return new EatGemHurtPlayer(1, 0.33f, 0.33f, 9999f, true, true, 1043);
		// Each block of five advances the first argument and the id by one. With id = 10271 + 5(n
		// - 1) + k, n is the first argument and k from 0 to 4 picks 0.03, 0.06, 0.08, 0.16 or
		// 0.33; for example 10288 is n = 4, k = 2, so 0.08f with id 1046.
		case 10276:
			return new EatGemHurtPlayer(2, 0.03f, 0.03f, 9999f, true, true, 1044);
		case 10277:
			return new EatGemHurtPlayer(2, 0.06f, 0.06f, 9999f, true, true, 1044);
		case 10278:
			return new EatGemHurtPlayer(2, 0.08f, 0.08f, 9999f, true, true, 1044);
		case 10279:
			return new EatGemHurtPlayer(2, 0.16f, 0.16f, 9999f, true, true, 1044);
		case 10280:
			return new EatGemHurtPlayer(2, 0.33f, 0.33f, 9999f, true, true, 1044);
		// 10281 starts first argument 3 with id 1045 at 0.03f; by the rule above, 10283 is k = 2
		// and passes 0.08f.
		case 10281:
			return new EatGemHurtPlayer(3, 0.03f, 0.03f, 9999f, true, true, 1045);
		case 10282:
			return new EatGemHurtPlayer(3, 0.06f, 0.06f, 9999f, true, true, 1045);
		case 10283:
			return new EatGemHurtPlayer(3, 0.08f, 0.08f, 9999f, true, true, 1045);
		case 10284:
			return new EatGemHurtPlayer(3, 0.16f, 0.16f, 9999f, true, true, 1045);
		case 10285:
			return new EatGemHurtPlayer(3, 0.33f, 0.33f, 9999f, true, true, 1045);
		// 10286 starts first argument 4 with id 1046; the 9999f and the two trues after the
		// factors never change in the EatGemHurtPlayer runs.
		case 10286:
			return new EatGemHurtPlayer(4, 0.03f, 0.03f, 9999f, true, true, 1046);
		case 10287:
			return new EatGemHurtPlayer(4, 0.06f, 0.06f, 9999f, true, true, 1046);
		case 10288:
			return new EatGemHurtPlayer(4, 0.08f, 0.08f, 9999f, true, true, 1046);
		case 10289:
			return new EatGemHurtPlayer(4, 0.16f, 0.16f, 9999f, true, true, 1046);
		case 10290:
			return new EatGemHurtPlayer(4, 0.33f, 0.33f, 9999f, true, true, 1046);
		// The last block uses first argument 5 and id 1047; 10295 passes 0.33f, the top of the
		// scale, as 10229 does for first argument 6.
		case 10291:
			return new EatGemHurtPlayer(5, 0.03f, 0.03f, 9999f, true, true, 1047);
		case 10292:
			return new EatGemHurtPlayer(5, 0.06f, 0.06f, 9999f, true, true, 1047);
		case 10293:
			return new EatGemHurtPlayer(5, 0.08f, 0.08f, 9999f, true, true, 1047);
		case 10294:
			return new EatGemHurtPlayer(5, 0.16f, 0.16f, 9999f, true, true, 1047);
		case 10295:
			return new EatGemHurtPlayer(5, 0.33f, 0.33f, 9999f, true, true, 1047);
		case 10296:
			// 10296 to 10305 combine three outcomes. The first goes to the race list that
			// SkillInstance.GetAllRaceInIntArray builds from {10} with true, the second to race 10
			// alone, and the third wraps a BlockSomeActiveSkillEA aimed at the same generated
			// list. The second multiplier of each pair steps by 0.1 per id and the two always sum
			// to 2. For example, 10296 is 0.9 with 1.1 and 10305 is 0 with 2.
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.9f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		// GetAllRaceInIntArray is called twice in each entry, once for the first
		// SO_IncreaseAbility and once for the GetPlayersObj, so each receives the array from its
		// own call. The inner BlockSomeActiveSkillEA passes 0 and 6 where the column-block runs
		// pass 0 and 0, and null in place of an SO_IncreaseAbility.
		case 10297:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		case 10298:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.7f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.3f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		case 10299:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		// At 10300 the pair is 0.5f and 1.5f. The first factor of both SO_IncreaseAbility calls
		// stays 1f in every entry and only the second changes, unlike the 10144 runs, where the
		// first two factors move together.
		case 10300:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.5f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.5f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		case 10301:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.4f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.6f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		// 10302 passes 0.3f and 1.7f; the inner BlockSomeActiveSkillEA and its
		// SkillActiviateTime.None wrapper are the same in every entry of the run.
		case 10302:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.3f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.7f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		case 10303:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.8f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		// 10304 passes 0.1f and 1.9f, the last step before the 0f and 2f of 10305.
		case 10304:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0.1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 1.9f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		// 10305 ends the run with 0f for the generated race list and 2f for race 10; the ten ids
		// cover second factors from 0.9 down to 0 in steps of 0.1.
		case 10305:
			return new GenericEA(IconIndex.NONE, null, new SkillOutcome[3]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), 1f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1] { 10 }, 1f, 2f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0),
				new SO_EnemyAttribute(new BlockSomeActiveSkillEA(5, 6, true, 0, 6, null, new GetPlayersObj(PlayerMonsterGetType.BASE_ON_RACE, SkillInstance.GetAllRaceInIntArray(new int[1] { 10 }, true), null, GetPlayersOption.None), true, true, true, false), SkillActiviateTime.None, false)
			}, true, true, false, false, 1048);
		case 10306:
			// 10306 to 10311 each pass five of the indices 0 to 5 and leave one out. 10306 omits
			// 0, 10307 omits 1, and so on, so id 10306 + k omits k. The earlier block 10236 to
			// 10248 uses only indices 1 to 4.
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 1, 2, 3, 4, 5 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 1, 2, 3, 4, 5 }, null, GetPlayersOption.None), true, true, true, false);
		// Each entry writes its five-index array twice, for the SO_IncreaseAbility and for the
		// GetPlayersObj; 10309 omits 3 and passes {0, 1, 2, 4, 5} to both.
		case 10307:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 2, 3, 4, 5 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 2, 3, 4, 5 }, null, GetPlayersOption.None), true, true, true, false);
		case 10308:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 3, 4, 5 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 3, 4, 5 }, null, GetPlayersOption.None), true, true, true, false);
		case 10309:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 2, 4, 5 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 2, 4, 5 }, null, GetPlayersOption.None), true, true, true, false);
		// 10310 omits 4 and passes {0, 1, 2, 3, 5}; the factors 0f, 1f, 1f and the trailing true,
		// true, true, false match the column-block runs from 10236.
		case 10310:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 2, 3, 5 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 2, 3, 5 }, null, GetPlayersOption.None), true, true, true, false);
		// 10311 omits 5, the last index; the arrays stay in ascending order in every entry of the
		// run.
		case 10311:
			return new BlockSomeActiveSkillEA(5, 6, true, 0, 0, new SO_IncreaseAbility(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 2, 3, 4 }, 0f, 1f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 0), new GetPlayersObj(PlayerMonsterGetType.SPECIFIC_MONSTER_COLUNM, new int[5] { 0, 1, 2, 3, 4 }, null, GetPlayersOption.None), true, true, true, false);
		case 10312:
			// 10312 to 10317 use a RANDOM count of 1 (10312 to 10314) or 2 (10315 to 10317). Each
			// count is paired with 1f, 2f and 3f.
			return new Gravity_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, null, null), 1f);
		// Gravity_EA takes a GetPuzzleGemIndex built with RANDOM, the count array, false, false,
		// null and null, and then the float. With k = id minus 10312, the count is 1 + k / 3 in
		// integer division and the float is 1 + k % 3, so 10316 gives count 2 and 2f.
		case 10313:
			return new Gravity_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, null, null), 2f);
		case 10314:
			return new Gravity_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, null, null), 3f);
		case 10315:
			return new Gravity_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, null, null), 1f);
		case 10316:
			return new Gravity_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, null, null), 2f);
		// 10317 is k = 5, so the count is 1 + 5 / 3 = 2 and the float is 1 + 5 % 3 = 3f; it is the
		// last Gravity_EA entry.
		case 10317:
			return new Gravity_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, null, null), 3f);
		case 10318:
			// 10318 to 10329 each pass one index, 0 to 5 (new int[1] is {0}). The first six use
			// elements {1, 2, 3, 4, 5} and the last six use {6}. All twelve attach the same
			// whole-team SO_IncreaseAbility with 0f, 0f and a trailing 2.
			return new FixedColShapeEA_WS(new int[1], new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[5] { 1, 2, 3, 4, 5 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		// With k = id minus 10318, the index array is {k % 6} and the element list is {1, 2, 3, 4,
		// 5} for k below 6 and {6} from 6 on; 10327 traces to k = 9, index {3} and element {6}.
		case 10319:
			return new FixedColShapeEA_WS(new int[1] { 1 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[5] { 1, 2, 3, 4, 5 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10320:
			return new FixedColShapeEA_WS(new int[1] { 2 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[5] { 1, 2, 3, 4, 5 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10321:
			return new FixedColShapeEA_WS(new int[1] { 3 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[5] { 1, 2, 3, 4, 5 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		// 10322 is k = 4, so it passes index {4} with elements {1, 2, 3, 4, 5}.
		case 10322:
			return new FixedColShapeEA_WS(new int[1] { 4 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[5] { 1, 2, 3, 4, 5 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10323:
			return new FixedColShapeEA_WS(new int[1] { 5 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[5] { 1, 2, 3, 4, 5 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		// 10324 restarts the index at {0}, again written as new int[1], now with element list {6}.
		// The ElementGetType arguments after the list, null, false and null, and the final false,
		// true of FixedColShapeEA_WS are the same in all twelve entries.
		case 10324:
			return new FixedColShapeEA_WS(new int[1], new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[1] { 6 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10325:
			return new FixedColShapeEA_WS(new int[1] { 1 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[1] { 6 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10326:
			return new FixedColShapeEA_WS(new int[1] { 2 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[1] { 6 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10327:
			return new FixedColShapeEA_WS(new int[1] { 3 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[1] { 6 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10328:
			return new FixedColShapeEA_WS(new int[1] { 4 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[1] { 6 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		// 10329 is k = 11, so it passes index {5} with element {6}, the last entry of the run.
		case 10329:
			return new FixedColShapeEA_WS(new int[1] { 5 }, new ElementGetType(ElementGetType.Type.SPECIFIC_ELEMENT, new int[1] { 6 }, null, false, null), new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 0f, 0f, 1f, null, -1, 0, false, SO_IncreaseAbility.SpeicalCardIconEffect.NONE, SO_IncreaseAbility.SpecialHpBarEffect.NONE, false, 2)
			}, false, true);
		case 10330:
			// This is the Level8000 copy of 10072 to 10080: the same 2 to 10 series and the same
			// false flag.
			return new LimitedMoveGemTime(2f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		// Each id here is its Level4000 twin plus 258 with the same first value: 10335 and 10077
		// both pass 7f and false.
		case 10331:
			return new LimitedMoveGemTime(3f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10332:
			return new LimitedMoveGemTime(4f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10333:
			return new LimitedMoveGemTime(5f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10334:
			return new LimitedMoveGemTime(6f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10335:
			return new LimitedMoveGemTime(7f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		// 10336 passes 8f with false and Level8000, the twin of 10078.
		case 10336:
			return new LimitedMoveGemTime(8f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10337:
			return new LimitedMoveGemTime(9f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10338:
			return new LimitedMoveGemTime(10f, true, false, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10339:
			// This is the Level8000 copy of 10210 onward, with true. It covers 2 to 9 only, at ids
			// 10339 to 10346.
			return new LimitedMoveGemTime(2f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		// The first argument is id minus 10337, so 10340 gives 3f and 10346 gives 9f; each id is
		// its twin from 10210 on plus 129, with only the priority changed.
		case 10340:
			return new LimitedMoveGemTime(3f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10341:
			return new LimitedMoveGemTime(4f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10342:
			return new LimitedMoveGemTime(5f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10343:
			return new LimitedMoveGemTime(6f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		// 10344 passes 7f with true and Level8000, the twin of 10215.
		case 10344:
			return new LimitedMoveGemTime(7f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10345:
			return new LimitedMoveGemTime(8f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10346:
			return new LimitedMoveGemTime(9f, true, true, GemMoveTimeEvent.GemTimePriority.Level8000);
		case 10347:
		// 10347 has no body of its own and falls through, so it builds exactly the same effect as
		// 10348. Giving 10347 a different effect means giving it its own return.
		case 10348:
			// 10347 to 10355 all pass the same effect path string. Renaming or moving that asset
			// means changing every one of these lines. Within the group, the RANDOM count runs 1
			// to 4 and the SO_PlayerDamageTakenWhenCalled value is -0.1 (10348 to 10351) or -0.2
			// (10352 to 10355), always with the same three flags and id 1052.
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.1f, false, true, true) }, false, 1052);
		// FixedPosEffect_V2_EA takes the GetPuzzleGemIndex, the path, SkillActiviateTime.None, a
		// one-slot outcome array, false and 1052. For 10348 to 10355 the count is 1 + (id - 10348)
		// % 4 and the value is -0.1f for the first four ids and -0.2f for the last four; 10353
		// gives count 2 at -0.2f.
		case 10349:
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.1f, false, true, true) }, false, 1052);
		case 10350:
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 3 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.1f, false, true, true) }, false, 1052);
		case 10351:
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 4 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.1f, false, true, true) }, false, 1052);
		// 10352 starts the -0.2f half with count 1 again, matching 10348 in everything but that
		// value, and it differs from 10347 in the same way.
		case 10352:
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 1 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.2f, false, true, true) }, false, 1052);
		case 10353:
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 2 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.2f, false, true, true) }, false, 1052);
		// 10354 is count 3 at -0.2f; the SO_PlayerDamageTakenWhenCalled flags false, true, true
		// are the same in all nine ids from 10347.
		case 10354:
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 3 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.2f, false, true, true) }, false, 1052);
		// 10355, with count 4 at -0.2f, is the last case; 10356 and above go to the default
		// branch.
		case 10355:
			return new FixedPosEffect_V2_EA(new GetPuzzleGemIndex(PuzzleGemIndexGetType.RANDOM, new int[1] { 4 }, false, false, null, null), "BossSkillEffect/RosePosEffect_Red_WS", SkillActiviateTime.None, new SkillOutcome[1] { new SO_PlayerDamageTakenWhenCalled(-0.2f, false, true, true) }, false, 1052);
		}
	}
}
